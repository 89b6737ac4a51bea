/*
 * Reads and writes UserInfo through DBUtility.PS_DB and also reads version settings from
 * SysDisposition and the Access system table MSysObjects. Users are deactivated rather than
 * removed: Delete(int) sets IsEffective to 0, the listing and name lookup skip inactive users, and
 * Adjust later removes them physically. User 0 in the listing, and role 0 in the name lookup, are
 * returned even when inactive. Because OLE DB binds by position, each parameter array is filled in
 * the order of its statement's placeholders, and the password is written by Insert and
 * UpdatePassword only.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace NormeTra.RHPS.DAL
{
    public class PS_UserInfoDAL
    {
        #region  sql语句
        private const string SQL_INSERT = "INSERT INTO UserInfo([ID],[Name],[Password],[RoleID],[IsEffective]) VALUES(@ID,@Name,@Password,@RoleID,@IsEffective)";
        private const string SQL_EDIT = "UPDATE  UserInfo SET Name=@Name,RoleID=@RoleID,IsEffective=@IsEffective WHERE ID=@ID";
        private const string SQL_EDIT_PSWD = "UPDATE  UserInfo SET [Password]=@Password WHERE ID=@ID";
        /// <summary>
        /// A soft delete: the row remains and only its IsEffective flag is cleared.
        /// </summary>
        private const string SQL_DELETE_ID = "UPDATE  UserInfo SET IsEffective=0  where ID=@ID";
        /// <summary>
        /// Physically removes every user whose IsEffective is 0, which includes users deactivated
        /// through Delete(int).
        /// </summary>
        private const string SQL_ADJUST = "delete  from  UserInfo where IsEffective=0";

        private const string SQL_DELETE = "delete  from  UserInfo";
        /// <summary>
        /// The RoleName subquery looks up the role's name; users with role 0 are returned even when
        /// inactive.
        /// </summary>
        private const string SQL_SELECT_NAME = "Select ID,Name,RoleID ,(select Name from Role where ID=RoleID) as RoleName,IsEffective from  UserInfo " +
                                                "where Name=@Name and (IsEffective <>0 or RoleID=0)";
        /// <summary>
        /// Returns all UserInfo columns plus the role name and a subject type name looked up in
        /// BaseInfo for NodeType 'KS'.
        /// </summary>
        private const string SQL_SELECT_ID = "Select UserInfo.*,(select Name from Role where ID=RoleID) as RoleName,\r\n           (select Name from BaseInfo Where (NodeType='KS' and Code=SubjectTypeCode)) as SubjectTypeName from  UserInfo where ID=@ID";
        /// <summary>
        /// Lists active users, and user 0 even when inactive.
        /// </summary>
        private const string SQL_SELECT = "Select ID,Name,RoleID ,(select Name from Role where ID=RoleID) as RoleName,IsEffective from  UserInfo where IsEffective<>0  or ID=0";
        private const string SQL_SELECT_PSWD = "Select Password from  UserInfo where ID=@ID";
        private const string SQL_SELECT_MAXID = "Select max(ID) as MaxID from  UserInfo";

        /// <summary>
        /// Looks the table up by name in the Access system catalog; the caller treats a non-empty
        /// result as the table existing.
        /// </summary>
        private const string SQL_EXIST_TABLE = "SELECT   *  FROM   MSysObjects WHERE   Flags=0   AND   Type=1 and Name=@Name";
        private const string SQL_SELECT_MinVer = "SELECT *  FROM SysDisposition WHERE (KeyCode = 'RHPS_MinVer')";
        private const string SQL_DBVER = "SELECT *  FROM SysDisposition WHERE (KeyCode = 'DBVersion')";
        #endregion

        //获得数据库版本
        public float GetBRIMETEC_DBVer()
        {
            // Stays 0 when SysDisposition has no DBVersion row; a DBNull in Value makes
            // Convert.ToSingle throw InvalidCastException.
            float ver = 0;
            DataTable dt = DBUtility.PS_DB.ExecuteDataTable(SQL_DBVER, null);
            if (dt.Rows.Count > 0)
                ver =Convert .ToSingle ( dt.Rows[0]["Value"]);
            return ver;
        }
        public float GetRHPS_MinVer()
        {
            // 2.5 is returned when there is no RHPS_MinVer row; otherwise the first row's Value is
            // converted.
            float ver = 2.5f;
            DataTable dt = DBUtility.PS_DB.ExecuteDataTable(SQL_SELECT_MinVer, null);
            if (dt.Rows.Count > 0)
                ver = System.Convert.ToSingle( dt.Rows[0]["Value"]);
            return ver;
        }
        #region  功能函数

        /// <summary>
        /// 参数赋值
        /// </summary>
        /// <param name="user">赋值对象</param>
        /// <returns>OleDbParameter[]</returns>
        private OleDbParameter[] GetParamArr(NormeTra.RHPS.Model.UserInfo user)
        {

            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.Integer);
            paramID.Value = user.ID;
            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar, 20);
            paramName.Value = user.Name;
            OleDbParameter paramPassword = new OleDbParameter("@Password", OleDbType.LongVarWChar);
            paramPassword.Value = user.Password;
            OleDbParameter paramRole = new OleDbParameter("@RoleID", OleDbType.Integer);
            paramRole.Value = user.RoleID;
            OleDbParameter paramIsEffective = new OleDbParameter("@IsEffective", OleDbType.Boolean);
            paramIsEffective.Value = user.IsEffective;
            // The array order Name, RoleID, IsEffective, ID matches SQL_EDIT's placeholders, so
            // slots are filled out of creation order and ID goes last.
            OleDbParameter[] params_man = new OleDbParameter[4];
            params_man[3] = paramID;
            params_man[0] = paramName;
            params_man[1] = paramRole;
            params_man[2] = paramIsEffective;
            return params_man;
        }
        #endregion 

        //判断是否存在指定表
        public DataTable IsExistTable(string tblName)
        {
            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarWChar);
            // A null table name is sent as an empty string.
            paramName.Value = tblName ?? string.Empty;
            OleDbParameter[] params_man = new OleDbParameter[1];

            params_man[0] = paramName;
            return DBUtility.PS_DB.ExecuteDataTable (SQL_EXIST_TABLE, params_man);
        }
        //获取指定ID的用户密码
        public DataTable GetPassword(int id)
        {
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.Integer);
            paramID.Value = id;
            OleDbParameter[] params_man = new OleDbParameter[1];

            params_man[0] = paramID;
            return DBUtility.PS_DB.ExecuteDataTable(SQL_SELECT_PSWD, params_man);
        }
        //获取最大用户ID
        public DataTable GetMaxID()
        {
            // Returns one row whose MaxID is DBNull when the table is empty.
            return DBUtility.PS_DB.ExecuteDataTable(SQL_SELECT_MAXID, null);
        }
        //获取所有用户信息
        public DataTable GetUserInfo()
        {
            return DBUtility.PS_DB.ExecuteDataTable(SQL_SELECT, null);
        }
        //获取指定ID的用户信息
        public DataTable GetUserInfo(int id)
        {
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.Integer);
            paramID.Value = id;
            OleDbParameter[] params_man = new OleDbParameter[1];

            params_man[0] = paramID;
            return DBUtility.PS_DB.ExecuteDataTable(SQL_SELECT_ID, params_man);
        }
        //查找指定用户名称的用户
        public DataTable GetUserInfo(string name)
        {
            OleDbParameter paramID = new OleDbParameter("@Name", OleDbType.VarChar,20);
            // Matches the name exactly and applies SQL_SELECT_NAME's filter, so an inactive user
            // with a non-zero role is not found.
            paramID.Value = name;
            OleDbParameter[] params_man = new OleDbParameter[1];

            params_man[0] = paramID;
            return DBUtility.PS_DB.ExecuteDataTable(SQL_SELECT_NAME, params_man);
        }
        //插入新数据
        public int Insert(NormeTra.RHPS.Model.UserInfo user)
        {
            // Builds its own five parameters in SQL_INSERT column order, including the password;
            // null name and password are stored as empty strings.
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.Integer);
            paramID.Value = user.ID;
            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarWChar);
            paramName.Value = user.Name ?? string.Empty;
            OleDbParameter paramPassword = new OleDbParameter("@Password", OleDbType.LongVarWChar);
            paramPassword.Value = user.Password ?? string.Empty;
            OleDbParameter paramRole = new OleDbParameter("@RoleID", OleDbType.Integer);
            paramRole.Value = user.RoleID;
            OleDbParameter paramIsEffective = new OleDbParameter("@IsEffective", OleDbType.Boolean);
            paramIsEffective.Value = user.IsEffective;
            OleDbParameter[] params_man = new OleDbParameter[5];
            params_man[0] = paramID;
            params_man[1] = paramName;
            params_man[2] = paramPassword;
            params_man[3] = paramRole;
            params_man[4] = paramIsEffective;
            return DBUtility.PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, params_man);
        }
        //更新数据
        public int Update(NormeTra.RHPS.Model.UserInfo user)
        {
            // Name, RoleID and IsEffective are updated; the password stays unchanged.
            return DBUtility.PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(user));
        }
        //更新指定ID的用户密码
        public int UpdatePassword(int id,string pwd)
        {
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.Integer);
            paramID.Value = id;
            OleDbParameter paramPassword = new OleDbParameter("@Password", OleDbType.LongVarWChar);
            paramPassword.Value = pwd;
            OleDbParameter[] params_man = new OleDbParameter[2];
            // SQL_EDIT_PSWD has Password before ID, so the password goes in slot 0 and the ID in
            // slot 1.
            params_man[1] = paramID;
            params_man[0] = paramPassword;
            return DBUtility.PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT_PSWD, params_man);
        }
        //删除全部数据
        public int Delete()
        {
            return DBUtility.PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }
        //清除已停用的用户
        public int Adjust()
        {
            return DBUtility.PS_DB.ExecuteNonQuery(CommandType.Text, SQL_ADJUST, null);
        }
        //停用指定ID的用户
        public int Delete(int id)
        {
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.Integer);
            paramID.Value = id;
            OleDbParameter[] params_man = new OleDbParameter[1];

            params_man[0] = paramID;
            return DBUtility.PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, params_man);
           
        }
    }
}
