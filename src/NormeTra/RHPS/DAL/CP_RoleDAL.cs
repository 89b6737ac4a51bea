/*
 * Maintains the Role table of ID/Name pairs through the static CP_DB helpers. GetParamArr binds
 * @ID as an int and @Name as varchar(20), and Insert and Update share it, so both take a complete
 * Model.Role. Lookups return DataTables, and the write methods return the row count from
 * ExecuteNonQuery.
 */
using System.Data;
using System.Data.SqlClient;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
	/// <summary>
	///CP_RoleDAL 的摘要说明
	/// </summary>
	public class CP_RoleDAL
	{
        #region SQL语句定义
        private const string SQL_INSERT = "INSERT INTO Role(ID,Name) VALUES(@ID,@Name)";
        private const string SQL_EDIT ="UPDATE  Role SET Name=@Name WHERE ID=@ID";
        /// <summary>
        /// The T-SQL form "delete Role where" leaves out FROM, and it deletes only the row with
        /// this ID.
        /// </summary>
        private const string SQL_DELETE_ID ="delete Role where ID=@ID";
        /// <summary>
        /// Has no WHERE clause, so it removes every role, including ID 0.
        /// </summary>
        private const string SQL_DELETE ="delete Role ";
        private const string SQL_SELECT_ID ="Select ID,Name from  Role where ID=@ID";
        /// <summary>
        /// Leaves out the role with ID 0, so GetRole() lists every other role.
        /// </summary>
        private const string SQL_SELECT ="Select ID,Name from  Role where ID<>'0'";
        /// <summary>
        /// MAX over an empty table still returns one row, whose MaxID is NULL.
        /// </summary>
        private const string SQL_SELECT_MAXID = "Select max(ID) as MaxID from  Role";
        #endregion
		
        #region 调整SqlParameter数组
        /// <summary>
        /// 调整SqlParameter数组
        /// </summary>
        /// <param name="role">用户对象的公共属性</param>
        /// <returns>返回SqlParameter数组</returns>
        private SqlParameter[] GetParamArr(Model.Role role)
        {
            // ID is bound as an int, so Model.Role.ID must hold a value that fits SqlDbType.Int.
            SqlParameter paramID = new SqlParameter("@ID", SqlDbType.Int);
            paramID.Value = role.ID;

            SqlParameter paramName = new SqlParameter("@Name", SqlDbType.VarChar, 20);
            paramName.Value = role.Name;

            SqlParameter[] param ={
                paramID,
                paramName
				       };

            return param;
        }
        #endregion

        #region Role
        #region 查询Role
        /// <summary>
        /// 查询Role
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetRole()
        {
            // Returns ID and Name for every role except ID 0.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT);
        }
        #endregion
        #region 查询MAXID
        /// <summary>
        /// 查询Role
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetMaxID()
        {
            // Returns a one-row table. Its MaxID column is DBNull when the table has no roles.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT_MAXID);
        }
        #endregion
        #region 按id查询DataTable
        /// <summary>
        /// 按id查询DataTable
        /// </summary>
        /// <param name="id">Role ID</param>
        public DataTable GetRole(int id)
        {
            // Returns zero rows or one row with the ID and Name of this role. This overload also
            // returns role 0, which GetRole() leaves out.
            SqlParameter paramID = new SqlParameter("@ID", SqlDbType.Int);
            paramID.Value = id;

            SqlParameter[] param ={
                paramID
				       };

            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT_ID, param);
        }
        #endregion
        #region 增加一个
        /// <summary>
        /// 增加一个
        /// </summary>
        /// <param name="role">Model.Role对象</param>
        public int Insert(NormeTra.RHPS.Model.Role role)
        {
            // The ID is taken from role.ID and is not generated by this method.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(role));
        }
        #endregion
        #region 修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="role">Model.Role对象</param>
        public int Update(NormeTra.RHPS.Model.Role role)
        {
            // Changes only Name, for the row matching role.ID, and returns 0 when no such role
            // exists.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(role));
        }
        #endregion
        #region 删除数据
        /// <summary>
        /// 删除数据
        /// </summary>

        public int Delete()
        {
            // Clears the whole Role table and returns the number of rows removed.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE);
        }
        #endregion
        #region 按id删除Role数据
        /// <summary>
        /// 按id删除Role数据
        /// </summary>
        /// <param name="id">Role ID</param>
        public int Delete(int id)
        {
            // Deletes the single role with this ID.
            SqlParameter paramID  = new SqlParameter("@ID", SqlDbType.Int);
            paramID.Value = id;

            SqlParameter[] param ={
                paramID
				       };
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID,param);
        }
        #endregion  
        #endregion
	}
		
 }
