/*
 * Manages the Role table (integer ID and Name) through DBUtility.PS_DB, with list, single-row and
 * maximum-ID queries plus insert, update and delete. Role 0 is kept out of the general listing but
 * can still be read, updated or deleted by its ID. New IDs are left to the caller, and GetMaxID is
 * the only shown way to find the highest existing one.
 */
using System.Data;
using System.Data.OleDb;

namespace NormeTra.RHPS.DAL
{
    public class PS_RoleDAL
    {
        #region  sql语句
        private const string SQL_INSERT = "INSERT INTO Role(ID,Name) VALUES(@ID,@Name)";
        private const string SQL_EDIT = "UPDATE  Role SET Name=@Name WHERE ID=@ID";
        private const string SQL_DELETE_ID = "delete  from  Role where ID=@ID";
        private const string SQL_DELETE = "delete  from  Role ";
        private const string SQL_SELECT_ID = "Select ID,Name from  Role where ID=@ID";
        /// <summary>
        /// Role 0 is excluded from this list, while GetRole(int) can still return it.
        /// </summary>
        private const string SQL_SELECT = "Select ID,Name from  Role where ID<>0";
        /// <summary>
        /// MAX always yields exactly one row; when the table is empty, MaxID in that row is DBNull
        /// rather than 0.
        /// </summary>
        private const string SQL_SELECT_MAXID = "Select max(ID) as MaxID from  Role";
        #endregion

        #region  功能函数

        /// <summary>
        /// 参数赋值
        /// </summary>
        /// <param name="role">赋值对象</param>
        /// <returns>OleDbParameter[]</returns>
        private OleDbParameter[] GetParamArr(NormeTra.RHPS.Model.Role role)
        {

            // ID comes before Name to match SQL_INSERT's placeholder order.
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.Integer);
            paramID.Value = role.ID;
            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarWChar,20);
            paramName.Value = role.Name;
            OleDbParameter[] params_man = new OleDbParameter[2];
            params_man[0] = paramID;
            params_man[1] = paramName;
            return params_man;
        }
        #endregion 
        //获取所有角色信息
        public DataTable GetRole()
        {
            return DBUtility.PS_DB.ExecuteDataTable(SQL_SELECT, null);
        }
        //获取最大角色ID
        public DataTable GetMaxID()
        {
            return DBUtility.PS_DB.ExecuteDataTable(SQL_SELECT_MAXID, null);
        }
        //获取指定ID的角色信息
        public DataTable GetRole(int id)
        {
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.Integer);
            paramID.Value = id;
            OleDbParameter[] params_man = new OleDbParameter[1];

            params_man[0] = paramID;
            return DBUtility.PS_DB.ExecuteDataTable(SQL_SELECT_ID, params_man);
        }
        //插入新数据
        public int Insert(NormeTra.RHPS.Model.Role role)
        {
            return DBUtility.PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(role));
        }
        //更新数据
        public int Update(NormeTra.RHPS.Model.Role role)
        {
            // Builds its own parameters in Name then ID order to match SQL_EDIT; a null name is
            // stored as an empty string. Zero is returned when no role has that ID.
            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarWChar);
            paramName.Value = role.Name ?? string.Empty;
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.Integer);
            paramID.Value = role.ID;
            OleDbParameter[] params_man = new OleDbParameter[2];
            params_man[0] = paramName;
            params_man[1] = paramID;
            return DBUtility.PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, params_man);
        }
        //删除全部数据
        public int Delete()
        {
            // Has no WHERE clause, so every role, including role 0, is removed.
            return DBUtility.PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }
        //删除指定ID的数据
        public int Delete(int id)
        {
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.Integer);
            paramID.Value = id;
            OleDbParameter[] params_man = new OleDbParameter[1];

            params_man[0] = paramID;
            // Only the Role row is deleted here, so any RolePermission or UserInfo rows that refer
            // to this ID are left as they are.
            return DBUtility.PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, params_man);
           
        }
    }
}
