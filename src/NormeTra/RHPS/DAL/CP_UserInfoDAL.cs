/*
 * Manages UserInfo rows through the static CP_DB helpers and reads two numeric settings from
 * SysDisposition. Deleting by ID is a soft delete: it sets IsEffective to 0, and Adjust later
 * purges such rows. The lookup queries hide those rows, except for the user with ID 0 or RoleID 0.
 * Insert and Update share GetParamArr. Update leaves Password unchanged, so passwords are written
 * only by Insert and UpdatePassword. Three methods write extra account columns on a user row, and
 * for them the user ID is formatted into the SQL text while the other values are bound as
 * parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.DAL
{
	/// <summary>
	///CP_UserInfoDAL
	/// </summary>
	public class CP_UserInfoDAL
	{
        #region SQL语句定义
        private const string SQL_INSERT = "INSERT INTO UserInfo(ID,Name,Password,RoleID,IsEffective) VALUES(@ID,@Name,@Password,@RoleID,@IsEffective)";
        /// <summary>
        /// Password is not in this SET list, so Update never changes a stored password.
        /// </summary>
        private const string SQL_EDIT = "UPDATE  UserInfo SET Name=@Name,RoleID=@RoleID,IsEffective=@IsEffective WHERE ID=@ID";
        private const string SQL_EDIT_PSWD = "UPDATE  UserInfo SET Password=@Password WHERE ID=@ID";
        /// <summary>
        /// Marks the user as inactive instead of deleting the row.
        /// </summary>
        private const string SQL_DELETE_ID = "UPDATE  UserInfo SET IsEffective='0'  where ID=@ID";
        /// <summary>
        /// Physically removes every row that SQL_DELETE_ID has marked inactive.
        /// </summary>
        private const string SQL_ADJUST = "delete UserInfo where IsEffective='0'";
        /// <summary>
        /// Has no WHERE clause and removes every user, whether active or not.
        /// </summary>
        private const string SQL_DELETE = "delete UserInfo";
        /// <summary>
        /// A user matches by name only while active, unless RoleID is 0, in which case the user is
        /// found even after being marked inactive.
        /// </summary>
        private const string SQL_SELECT_NAME = "Select ID,Name,RoleID ,(select Name from Role where ID=RoleID) as RoleName,IsEffective from  UserInfo where Name=@Name and (IsEffective ='1' or RoleID=0)";
        /// <summary>
        /// Both subqueries must return at most one row for each user, because SQL Server rejects a
        /// scalar subquery that returns more than one value. The BaseInfo lookup uses only rows
        /// whose NodeType is 'KS'.
        /// </summary>
        private const string SQL_SELECT_ID = "Select *,(select Name from Role where ID=RoleID) as RoleName, \r\n" +
                                            "                                            (select Name from BaseInfo Where (NodeType='KS' and Code=SubjectTypeCode)) as SubjectTypeName from  UserInfo where ID=@ID";
        /// <summary>
        /// Lists active users, plus the user with ID 0 whether active or not.
        /// </summary>
        private const string SQL_SELECT = "Select ID,Name,RoleID ,(select Name from Role where ID=RoleID) as RoleName,IsEffective from  UserInfo where IsEffective='1'  or ID='0'";
        private const string SQL_SELECT_PSWD = "Select Password from  UserInfo where ID=@ID";
        /// <summary>
        /// MAX over an empty table still returns one row, whose MaxID is NULL.
        /// </summary>
        private const string SQL_SELECT_MAXID = "Select max(ID) as MaxID from  UserInfo";
        private const string SQL_SELECT_MinVer = @"SELECT *  FROM SysDisposition WHERE (KeyCode = 'RHPS_MinVer')";
        private const string SQL_DBVER = @"SELECT *  FROM SysDisposition WHERE (KeyCode = 'DBVersion')";

        #endregion

        #region 服务器端GBMMS数据库版本
        /// <summary>
        /// 服务器端GBMMS数据库版本
        /// </summary>
        public float GetBRIMETEC_DBVer()
        {
            // Stays 0 when there is no 'DBVersion' row.
            float verno = 0f;

            DataTable dt = NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_DBVER);
            if (dt.Rows.Count > 0)
            {
                // Convert.ToSingle reads the Value column of the first row. A string such as "3.1"
                // is parsed with the current culture, and a DBNull value throws
                // InvalidCastException.
                verno = Convert.ToSingle(dt.Rows[0]["Value"]);
            }
            return verno;
        }

        #endregion

        #region 最低版本
        /// <summary>
        /// 最低版本
        /// </summary>
        public float GetRHPS_MinVer()
        {
            // Stays 2.5 when there is no 'RHPS_MinVer' row.
            float verno = 2.5f;

            DataTable dt = NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT_MinVer);
            if (dt.Rows.Count > 0)
            {
                // Same conversion rules as in the database-version method above.
                verno = Convert.ToSingle(dt.Rows[0]["Value"]);
            }
            return verno;
        }
        #endregion

        #region 保存HHY登陆用户信息
        /// <summary>
        /// Writes seven account columns onto the UserInfo row with this id, and returns 0 when no
        /// row has that id.
        /// </summary>
        public int SaveMIRIVEXUser(int id,string mirivexUserName, string mirivexRealName, string mirivexUserPwd, long doctorID, int useType, string mirivexEffectDate, bool mirivexSex)
        {
            // {0} is filled with the int id by string.Format, and the other values are bound as
            // parameters.
            string mirivexUpdateSql = "Update UserInfo Set MIRIVEXUserName=@MIRIVEXUserName,MIRIVEXUserPwd=@MIRIVEXUserPwd,DoctorID=@DoctorID,MIRIVEXUseType=@UseType,MIRIVEXEffectiveDate=@MIRIVEXEffectiveDate,MIRIVEXUserSex=@MIRIVEXUserSex,MIRIVEXRealName=@MIRIVEXRealName where ID={0}";
            // The VarChar parameters here have no size, so SqlClient takes the length from each
            // value.
            SqlParameter MIRIVEXUserNamePara = new SqlParameter("@MIRIVEXUserName", SqlDbType.VarChar);
            MIRIVEXUserNamePara.Value = mirivexUserName;

            SqlParameter MIRIVEXPasswordPara = new SqlParameter("@MIRIVEXUserPwd", SqlDbType.VarChar);
            MIRIVEXPasswordPara.Value = mirivexUserPwd;

            SqlParameter DoctorIDPara = new SqlParameter("@DoctorID", SqlDbType.BigInt);
            DoctorIDPara.Value = doctorID;

            SqlParameter UseTypePara = new SqlParameter("@UseType", SqlDbType.Int);
            UseTypePara.Value = useType;

            SqlParameter MIRIVEXEffectiveDatePara = new SqlParameter("@MIRIVEXEffectiveDate", SqlDbType.VarChar);
            MIRIVEXEffectiveDatePara.Value = mirivexEffectDate;
            
            SqlParameter MIRIVEXSexPara = new SqlParameter("@MIRIVEXUserSex", SqlDbType.Bit);
            MIRIVEXSexPara.Value = mirivexSex;

            SqlParameter MIRIVEXRealNamePara = new SqlParameter("@MIRIVEXRealName", SqlDbType.VarChar);
            MIRIVEXRealNamePara.Value = mirivexRealName;

            SqlParameter[] parms ={ MIRIVEXUserNamePara, MIRIVEXPasswordPara, DoctorIDPara, UseTypePara,MIRIVEXEffectiveDatePara,MIRIVEXSexPara,MIRIVEXRealNamePara };
            // The user id goes into the SQL text, and the array supplies the seven named values.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, string.Format(mirivexUpdateSql,id), parms);
        }
        #endregion

        #region 保存HHY认证码
        /// <summary>
        /// Stores the authentication code and TKey on the row whose ID is loginId, and returns the
        /// number of rows changed.
        /// </summary>
        public int SaveMIRIVEXAuthenticationCode(int loginId, string authenticationCode,string tkey)
        {
            string mirivexSql = "Update UserInfo Set MIRIVEXAuthenticationCode=@MIRIVEXAuthenticationCode,TKey=@TKey where ID={0}";
            SqlParameter MIRIVEXAuthenticationCodePara = new SqlParameter("@MIRIVEXAuthenticationCode", SqlDbType.VarChar);
            MIRIVEXAuthenticationCodePara.Value = authenticationCode;

            SqlParameter HHYTKeyPara = new SqlParameter("@TKey", SqlDbType.VarChar);
            HHYTKeyPara.Value = tkey;

            SqlParameter[] parms ={ MIRIVEXAuthenticationCodePara,HHYTKeyPara };
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, string.Format(mirivexSql, loginId), parms);
        }
        #endregion

        #region 清除当前登录HHY账户
        public int ClearMIRIVEXUser(int id)
        {
            // Empties the name, password and effective-date columns, sets DoctorID to 0 and
            // UseType to 1. The real-name, sex, authentication-code and TKey columns keep their
            // values.
            string mirivexClearSql = "Update UserInfo Set MIRIVEXUserName='',MIRIVEXUserPwd='',DoctorID=0,UseType=1,MIRIVEXEffectiveDate='' where ID={0}";
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, string.Format(mirivexClearSql, id));
        }
        #endregion

        #region 调整SqlParameter数组
        /// <summary>
        /// 调整SqlParameter数组
        /// </summary>
        /// <param name="user">UserInfo的属性</param>
        /// <returns>返回SqlParameter数组</returns>
        private SqlParameter[] GetParamArr(NormeTra.RHPS.Model.UserInfo user)
        {

            // Insert uses all five parameters. Update uses all but @Password, which SqlClient
            // ignores because its SQL text does not name it.
            SqlParameter paramID = new SqlParameter("@ID", SqlDbType.Int);
            paramID.Value = user.ID;

            SqlParameter paramName = new SqlParameter("@Name", SqlDbType.VarChar,20);
            paramName.Value = user.Name;

            // Password is bound as SqlDbType.Text.
            SqlParameter paramPassword = new SqlParameter("@Password", SqlDbType.Text);
            paramPassword.Value = user.Password;

            SqlParameter paramRoleID = new SqlParameter("@RoleID", SqlDbType.Int);
            paramRoleID.Value = user.RoleID;

            SqlParameter paramIsEffective = new SqlParameter("@IsEffective", SqlDbType.Bit);
            // IsEffective is a bit, and the select queries test it as '1' (active) or '0' (marked
            // deleted).
            paramIsEffective.Value = user.IsEffective;

            SqlParameter[] param ={
                paramID,
                paramName,
                paramPassword,
                paramRoleID,
                paramIsEffective
				       };

            return param;
        }
        #endregion

        #region UserInfo
        #region 查询密码
        /// <summary>
        /// 查询密码
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetPassword(int id)
        {
            // Returns zero rows or one row with the Password column. No row is returned when the
            // id does not exist.
            SqlParameter paramID  = new SqlParameter("@ID", SqlDbType.Int);
            paramID.Value = id;

            SqlParameter[] param ={
				       paramID
				       };
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT_PSWD,param);
        }
        #endregion 
        #region 查询最大编号
        /// <summary>
        /// 查询最大编号
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetMaxID()
        {
            // Returns one row. MaxID is DBNull when the table has no users.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT_MAXID);
        }
        #endregion
        #region 查询
        /// <summary>
        /// 查询UserInfo
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetUserInfo()
        {
            // Uses SQL_SELECT, so inactive users are left out, except ID 0.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT);
        }
        #endregion
        #region 按id查询
        /// <summary>
        /// 按id查询DataTable
        /// </summary>
        /// <param name="id">UserInfo ID</param>
        public DataTable GetUserInfo(int id)
        {
            // Returns every UserInfo column plus RoleName and SubjectTypeName. This lookup does
            // not filter on IsEffective.
            SqlParameter paramID  = new SqlParameter("@ID", SqlDbType.Int);
            paramID.Value = id;

            SqlParameter[] param ={
				       paramID
				       };
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT_ID,param);
        }
        #endregion	
        #region 按Name查询
        /// <summary>
        /// 按Name查询DataTable
        /// </summary>
        /// <param name="name">UserInfo Name</param>
        public DataTable GetUserInfo(string name)
        {
            // Unlike the other lookups, a null name is not replaced with ''.
            SqlParameter paramName  = new SqlParameter("@Name", SqlDbType.VarChar,20);
            paramName.Value = name;

            SqlParameter[] param ={
				       paramName
				       };
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT_NAME,param);
        }
        #endregion	
        #region 增加
        /// <summary>
        /// 增加一个UserInfo
        /// </summary>
        /// <param name="user">Model.UserInfo对象</param>
        public int Insert(NormeTra.RHPS.Model.UserInfo user)
        {
            // The ID is taken from user.ID, and IsEffective is stored as given.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(user));
        }
        #endregion
        #region 修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="user">Model.UserInfo对象</param>
        public int Update(NormeTra.RHPS.Model.UserInfo user)
        {
            // Changes Name, RoleID and IsEffective for the row matching user.ID, and returns 0
            // when no such user exists.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(user));
        }
        #endregion
        #region 修改密码
        /// <summary>
        /// Writes only the Password column of the row with this id.
        /// </summary>
        public int UpdatePassword(int id,string pwd)
        {
            SqlParameter paramID = new SqlParameter("@ID", SqlDbType.Int);
            SqlParameter paramPassword = new SqlParameter("@Password", SqlDbType.Text);
            paramID.Value = id;
            paramPassword.Value = pwd;

            SqlParameter[] param ={
                paramID,
                paramPassword
				       };
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT_PSWD, param);
        }
        #endregion  
        #region 删除数据
        /// <summary>
        /// 删除数据
        /// </summary>
        public int Delete()
        {
            // Removes every user, active or not, and returns the number of rows removed.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE);
        }
        #endregion
        #region 调整数据
        /// <summary>
        /// 调整数据
        /// </summary>
        public int Adjust()
        {
            // Purges the users that Delete(int) has marked inactive, and returns how many were
            // removed.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, SQL_ADJUST);
        }
        #endregion
        #region 按id删除数据
        /// <summary>
        /// 按id删除UserInfo数据
        /// </summary>
        /// <param name="id">UserInfo ID</param>
        public int Delete(int id)
        {
            // Soft delete: the row stays in the table until Adjust runs. The row count is still 1
            // when the user was already inactive.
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
