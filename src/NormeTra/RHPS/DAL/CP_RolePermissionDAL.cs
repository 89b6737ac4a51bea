/*
 * Maintains the RolePermission table, which pairs a RoleID with permission Code strings, through
 * the static CP_DB helpers. Insert and Update share GetParamArr, which binds @RoleID as an int and
 * @Code as varchar(20). GetRootCode collapses a role's 4- and 5-character codes into a sorted set
 * of parent codes ending in "00". GetSubCode then lists that role's codes that start with a given
 * prefix. Methods keyed by RoleID act on every row of that role at once.
 */
using System.Data;
using System.Data.SqlClient;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
	/// <summary>
	///CP_RolePermissionDAL 的摘要说明
	/// </summary>
	public class CP_RolePermissionDAL
	{
        #region SQL语句定义
        private const string SQL_INSERT = "INSERT INTO RolePermission(RoleID,Code) VALUES(@RoleID,@Code)";
        /// <summary>
        /// Keyed only by RoleID, this sets Code on every row of the role, not on a single
        /// permission.
        /// </summary>
        private const string SQL_EDIT = "UPDATE  RolePermission SET Code=@Code WHERE RoleID=@RoleID";
        /// <summary>
        /// Removes all permission rows of one role.
        /// </summary>
        private const string SQL_DELETE_ID = "delete RolePermission where RoleID=@RoleID";
        /// <summary>
        /// Has no WHERE clause and removes the permissions of every role.
        /// </summary>
        private const string SQL_DELETE = "delete RolePermission ";
        private const string SQL_SELECT_ID = "Select RoleID,Code from  RolePermission where RoleID=@RoleID";
        private const string SQL_SELECT = "Select RoleID,Code from  RolePermission";
        /// <summary>
        /// A 4-character code keeps its first 2 characters plus "00", and a 5-character code keeps
        /// its first 3 plus "00". For example, "0103" becomes "0100" and "10204" becomes "10200".
        /// Codes of any other length give NULL. DISTINCT merges codes that share a parent, and the
        /// rows sort by RootCode.
        /// </summary>
        private const string SQL_SELECT_ROOTCODE = @"select distinct RootCode= case Len(Code) when 4  then SUBSTRING(code,1,2)+'00' when 5 then SUBSTRING(code, 1,3)+'00'  end from   RolePermission  where RoleID=@RoleID order by RootCode";
        private const string SQL_SELECT_SUBCODE = @"select distinct Code  from   RolePermission  where RoleID=@RoleID and Code like @PreCode + '%'";
        #endregion

        #region 调整SqlParameter数组
        /// <summary>
        /// 调整SqlParameter数组
        /// </summary>
        /// <param name="rolePermission">RolePermission的属性</param>
        /// <returns>返回SqlParameter数组</returns>
        private SqlParameter[] GetParamArr(Model.RolePermission rolePermission)
        {
            // RoleID is bound as an int and Code as varchar(20), and Insert and Update both reuse
            // these two parameters.
            SqlParameter paramRoleID = new SqlParameter("@RoleID", SqlDbType.Int);
            paramRoleID.Value = rolePermission.RoleID;

            SqlParameter paramCode = new SqlParameter("@Code", SqlDbType.VarChar,20);
            paramCode.Value = rolePermission.Code;



            SqlParameter[] param ={
                paramRoleID,
                paramCode
				       };

            return param;
        }
        #endregion

        #region 查询数据
        /// <summary>
        /// A null preCode becomes '', and LIKE '%' then returns every distinct code of the role.
        /// </summary>
        public DataTable GetSubCode(int roleID,string preCode)
        {
            SqlParameter paramID = new SqlParameter("@RoleID", SqlDbType.Int);
            paramID.Value = roleID;

            SqlParameter paramPreCode = new SqlParameter("@PreCode", SqlDbType.VarChar, 20);
            paramPreCode.Value = preCode ?? string.Empty;

            SqlParameter[] param ={
                paramID,
                paramPreCode
				       };

            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT_SUBCODE,param);
        }
        /// <summary>
        /// Returns one RootCode column with one row per distinct parent code, in ascending order.
        /// </summary>
        public DataTable GetRootCode(int roleID)
        {
            SqlParameter paramID = new SqlParameter("@RoleID", SqlDbType.Int);
            paramID.Value = roleID;

            SqlParameter[] param ={
                paramID
				       };

            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT_ROOTCODE,param);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetRolePermission()
        {
            // Returns every RoleID/Code pair across all roles, with no ordering.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT);
        }

        /// <summary>
        /// 按id查询DataTable
        /// </summary>
        /// <param name="id">RolePermission ID</param>
        public DataTable GetRolePermission(int id)
        {
            // The id is a RoleID, so the table holds every permission row of that role.
            SqlParameter paramID = new SqlParameter("@RoleID", SqlDbType.Int);
            paramID.Value = id;

            SqlParameter[] param ={
                paramID
				       };

            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT_ID, param);
        }
        
        #endregion

        #region 增删改
        /// <summary>
        /// 增加一个RolePermission
        /// </summary>
        /// <param name="rolePermission">Model.RolePermission对象</param>
        public int Insert(NormeTra.RHPS.Model.RolePermission rolePermission)
        {
            // Adds a single RoleID/Code row.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(rolePermission));
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="rolePermission">Model.RolePermission对象</param>
        public int Update(NormeTra.RHPS.Model.RolePermission rolePermission)
        {
            // Overwrites Code on all of the role's rows, so a role with several permissions ends
            // up with the same code in each row.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(rolePermission));
        }
        /// <summary>
        /// 删除数据
        /// </summary>

        public int Delete()
        {
            // Empties the RolePermission table and returns the number of rows removed.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE);
        }


        /// <summary>
        /// 按id删除RolePermission数据
        /// </summary>
        /// <param name="id">RolePermission ID</param>
        public int Delete(int id)
        {
            // Removes every permission of the role, and returns 0 when the role has none.
            SqlParameter paramID = new SqlParameter("@RoleID", SqlDbType.Int);
            paramID.Value = id;

            SqlParameter[] param ={
                paramID
				       };
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, param);
        }
        #endregion
	}
}
