/*
 * Stores which permission codes each role holds in RolePermission (RoleID, Code) through
 * DBUtility.PS_DB. GetRootCode derives the top-level codes a role touches from the codes it holds,
 * and GetSubCode then lists that role's codes under a prefix, mirroring the root/child walk used
 * for the Permission table. A role can have many rows, one per code. Writes return affected-row
 * counts and reads return DataTables, with parameters ordered to match each statement because OLE
 * DB binds them by position.
 */
using System.Data;
using System.Data.OleDb;

namespace NormeTra.RHPS.DAL
{
    public class PS_RolePermissionDAL
    {
        #region  sql语句
        private const string SQL_INSERT = "INSERT INTO RolePermission(RoleID,Code) VALUES(@RoleID,@Code)";
        /// <summary>
        /// The WHERE clause matches only RoleID, so every row belonging to the role is set to the
        /// same Code, not a single row.
        /// </summary>
        private const string SQL_EDIT = "UPDATE  RolePermission SET Code=@Code WHERE RoleID=@RoleID";
        private const string SQL_DELETE_ID = "delete  from  RolePermission where RoleID=@RoleID";
        private const string SQL_DELETE = "delete  from  RolePermission ";
        private const string SQL_SELECT_ID = "Select RoleID,Code from  RolePermission where RoleID=@RoleID";
        private const string SQL_SELECT = "Select RoleID,Code from  RolePermission";
        /// <summary>
        /// Uses Access IIF and MID to build each code's parent: a 4-character code "0103" gives
        /// "0100", a 5-character code "10203" gives "10200", and a code of any other length gives
        /// Null because the inner IIF has no false branch.
        /// </summary>
        private const string SQL_SELECT_ROOTCODE = "select distinct  iif(Len(Code)=4, MID(code,1,2)+'00',iif(Len(Code)=5,MID(code,1,3)+'00')) as RootCode   from   RolePermission  where RoleID=@RoleID ";
        /// <summary>
        /// Restricts to one role and to codes starting with the given prefix, for example "01%";
        /// unlike the Permission query, it does not exclude the root code itself.
        /// </summary>
        private const string SQL_SELECT_SUBCODE = "select distinct Code  from   RolePermission  where RoleID=@RoleID and Code like @PreCode";
        #endregion

        #region  功能函数

        /// <summary>
        /// 参数赋值
        /// </summary>
        /// <param name="rolePermission">赋值对象</param>
        /// <returns>OleDbParameter[]</returns>
        private OleDbParameter[] GetParamArr(NormeTra.RHPS.Model.RolePermission rolePermission)
        {

            // RoleID then Code follows SQL_INSERT's placeholder order.
            OleDbParameter paramID = new OleDbParameter("@RoleID", OleDbType.Integer);
            paramID.Value = rolePermission.RoleID;
            OleDbParameter paramName = new OleDbParameter("@Code", OleDbType.VarChar,20);
            paramName.Value = rolePermission.Code;
            OleDbParameter[] params_man = new OleDbParameter[2];
            params_man[0] = paramID;
            params_man[1] = paramName;
            return params_man;
        }
        #endregion 
        //获取下级权限
        public DataTable GetSubCode(int roleID,string preCode)
        {
            OleDbParameter paramID = new OleDbParameter("@RoleID", OleDbType.Integer);
            paramID.Value = roleID;
            OleDbParameter paramPreCode = new OleDbParameter("@PreCode", OleDbType.VarWChar);
            // A null preCode becomes "%", which returns every code the role holds.
            paramPreCode.Value = (preCode ?? string.Empty) + "%";
            OleDbParameter[] params_man = new OleDbParameter[2];
            params_man[0] = paramID;
            params_man[1] = paramPreCode;
            return DBUtility.PS_DB.ExecuteDataTable(SQL_SELECT_SUBCODE, params_man);
        }
        //获取顶级权限
        public DataTable GetRootCode(int roleID)
        {
            OleDbParameter paramID = new OleDbParameter("@RoleID", OleDbType.Integer);
            paramID.Value = roleID;
            OleDbParameter[] params_man = new OleDbParameter[1];
            params_man[0] = paramID;
            return DBUtility.PS_DB.ExecuteDataTable(SQL_SELECT_ROOTCODE, params_man);
        }
        //获取所有角色权限
        public DataTable GetRolePermission()
        {
            return DBUtility.PS_DB.ExecuteDataTable(SQL_SELECT, null);
        }
        //获取指定角色的权限
        public DataTable GetRolePermission(int id)
        {
            OleDbParameter paramID = new OleDbParameter("@RoleID", OleDbType.Integer);
            paramID.Value = id;
            OleDbParameter[] params_man = new OleDbParameter[1];

            params_man[0] = paramID;
            return DBUtility.PS_DB.ExecuteDataTable(SQL_SELECT_ID, params_man);
        }
        //插入新数据
        public int Insert(NormeTra.RHPS.Model.RolePermission rolePermission)
        {
            return DBUtility.PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(rolePermission));
        }
        //更新数据
        public int Update(NormeTra.RHPS.Model.RolePermission rolePermission)
        {
            OleDbParameter[] paramArr = GetParamArr(rolePermission);
            // SQL_EDIT expects Code before RoleID, so the two entries are swapped.
            return DBUtility.PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, new OleDbParameter[] { paramArr[1], paramArr[0] });
        }
        //删除全部数据
        public int Delete()
        {
            return DBUtility.PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }
        //删除指定角色的权限
        public int Delete(int id)
        {
            OleDbParameter paramID = new OleDbParameter("@RoleID", OleDbType.Integer);
            paramID.Value = id;
            OleDbParameter[] params_man = new OleDbParameter[1];

            params_man[0] = paramID;
            // Deletes every permission row of the given role at once.
            return DBUtility.PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, params_man);
           
        }
    }
}
