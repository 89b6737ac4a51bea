/*
 * Manages login accounts in the Users table through AccessSQLHelper, along with each account's
 * outpatient (Mdc) login, its MIRIVEX fields, and an authentication code stored with a TKey.
 * Deletion is soft: Delete sets IsDelete to 1, and every lookup here filters on IsDelete = 0, so
 * deleted users drop out of queries but keep their rows. Lookups by login name, by Mdc account and
 * for all users add a SubjectType column resolved from BaseInfo; the lookup by ID does not.
 * Integer IDs are formatted into the SQL text, and other values are bound in the order their
 * markers appear.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.DAL
{
    public class UsersDAL
    {
        /// <summary>
        /// Used only by the four-argument AddUser, which also stores an Mdc login and leaves
        /// SubjectTypeCode empty.
        /// </summary>
        private const string SQL_SYS_INSERT = "INSERT INTO Users(LoginName,LoginPwd,MdcUserName,MdcUserPwd,SubjectTypeCode) VALUES(@LoginName,@LoginPwd,@MdcUserName,@MdcUserPwd,@SubjectTypeCode)";
        /// <summary>
        ///  添加用户语句
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO Users(LoginName,LoginPwd,SubjectTypeCode) VALUES(@LoginName,@LoginPwd,@SubjectTypeCode)";

        /// <summary>
        /// 根据登录名查找
        /// </summary>
        private const string SQL_SELECT = "select * ,(select Name from BaseInfo  where Code=SubjectTypeCode and MdsType='C' and NodeType='KB') as SubjectType from Users where LoginName=@LoginName and IsDelete =0 ";
        /// <summary>
        /// 根据ID查找
        /// </summary>
        private const string SQL_SELECT_ID = "select * from Users where ID={0} and IsDelete =0 ";

        /// <summary>
        /// 查找所有数据
        /// </summary>
        private const string SQL_SELECT_ALL = "select *,(select Name from BaseInfo  where Code=SubjectTypeCode and MdsType='C' and NodeType='KB') as SubjectType from Users  where IsDelete =0 ";

        /// <summary>
        /// 更新Mdc用户
        /// </summary>
        private const string SQL_EDIT_MDCUSER = "Update Users Set MdcUserName=@MdcUserName, MdcUserPwd=@MdcUserPwd where ID={0}";

        /// <summary>
        /// 更新医保用户信息
        /// </summary>
        private const string SQL_EDIT_MIRIVEX_USER = "Update Users Set MIRIVEXUserName=@MIRIVEXUserName,MIRIVEXUserPwd=@MIRIVEXUserPwd,DoctorID=@DoctorID,UseType=@UseType,MIRIVEXEffectiveDate=@MIRIVEXEffectiveDate,MIRIVEXUserSex=@MIRIVEXUserSex,MIRIVEXRealName=@MIRIVEXRealName where ID={0}";

        /// <summary>
        /// 更新登录用户
        /// </summary>
        private const string SQL_EDIT_USER = "Update Users Set LoginName=@LoginName,SubjectTypeCode=@SubjectTypeCode where ID={0}";
        /// <summary>
        /// 更新登录用户密码
        /// </summary>
        private const string SQL_EDIT_USERPWD = "Update Users Set LoginPwd=@LoginPwd where ID={0}";

        /// <summary>
        /// 清除医保用户
        /// </summary>
        private const string SQL_MIRIVEX_USER_CLEAR = "Update Users Set MIRIVEXUserName='',MIRIVEXUserPwd='',DoctorID=0,UseType=1,MIRIVEXEffectiveDate='' where ID={0}";

        /// <summary>
        /// 删除用户
        /// </summary>
        private const string SQL_DELETE = "Update Users Set IsDelete =1 where ID={0}";

        /// <summary>
        /// 更新授权码
        /// </summary>
        private const string SQL_EDIT_AC = "Update Users Set MIRIVEXAuthenticationCode=@MIRIVEXAuthenticationCode,TKey=@TKey where ID={0}";

        /// <summary>
        /// 根据门诊系统账号查找
        /// </summary>
        private const string SQL_SELECT_MDC_USER = "select *,(select Name from BaseInfo  where Code=SubjectTypeCode and MdsType='C' and NodeType='KB') as SubjectType  from Users  where MdcUserName =@MdcUserName and IsDelete =0 ";
        /// <summary>
        /// 通过门诊账号查询用户数据
        /// </summary>
        /// <param name="mdcUser"></param>
        /// <returns></returns>
        public DataTable GetUserByMdcUser(string mdcUser)
        {
            // A null mdcUser is bound as an empty string, so it matches only users with an empty
            // MdcUserName. SubjectType comes from BaseInfo where Code equals the user's
            // SubjectTypeCode, MdsType is 'C' and NodeType is 'KB', and is null when no row
            // matches.
            OleDbParameter paramMdcUserName = new OleDbParameter("@MdcUserName", OleDbType.VarChar);
            paramMdcUserName.Value = mdcUser ?? "";
            OleDbParameter[] param = { paramMdcUserName };
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_MDC_USER, param);
        }
        /// <summary>
        /// 查询一个用户信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetUser(int id)
        {
            // Because id is an int, formatting it into the text yields only digits; this lookup
            // returns no SubjectType column, and a soft-deleted ID gives an empty table.
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_ID, id));
        }

        /// <summary>
        /// 添加用户-传统老版拿药程序使用
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="loginPwd"></param>
        /// <param name="mdcUserName"></param>
        /// <param name="mdcUserPwd"></param>
        /// <returns></returns>
        public int AddUser(string loginName, string loginPwd, string mdcUserName, string mdcUserPwd)
        {
            // Parameters are added in the column order of SQL_SYS_INSERT; SubjectTypeCode is
            // written as an empty string, so the user starts without a subject code until
            // UpdateLoginUser sets one.
            List<OleDbParameter> paramList = new List<OleDbParameter>();
            paramList.Add(new OleDbParameter("@LoginName", loginName));
            paramList.Add(new OleDbParameter("@LoginPwd", loginPwd));
            paramList.Add(new OleDbParameter("@MdcUserName", mdcUserName));
            paramList.Add(new OleDbParameter("@MdcUserPwd", mdcUserPwd));
            paramList.Add(new OleDbParameter("@SubjectTypeCode", ""));
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_SYS_INSERT, paramList.ToArray());
        }
        /// <summary>
        /// 查询所有用户信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetUser()
        {
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_ALL);
        }
        /// <summary>
        /// 根据用户名查询用户信息
        /// </summary>
        /// <param name="loginName"></param>
        /// <returns></returns>
        public DataTable GetUser(string loginName)
        {
            // Matching is on exact LoginName among non-deleted users; neither AddUser in this
            // class checks for an existing name, so the result can hold more than one row.
            OleDbParameter paramLoginName = new OleDbParameter("@LoginName", OleDbType.VarChar);
            paramLoginName.Value = loginName;
            OleDbParameter[] param = {paramLoginName};
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT, param);
        }
        /// <summary>
        ///  添加用户
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="loginPwd"></param>
        /// <returns></returns>
        public int AddUser(string loginName, string loginPwd, string subjectTypeCode)
        {
            // Creates a user without an Mdc login; the Mdc and MIRIVEX columns are not set by this
            // insert.
            OleDbParameter paramLoginName = new OleDbParameter("@LoginName", OleDbType.VarChar);
            paramLoginName.Value = loginName;
            OleDbParameter paramLoginPwd = new OleDbParameter("@LoginPwd", OleDbType.VarChar);
            paramLoginPwd.Value = loginPwd;
            OleDbParameter paramSubjectTypeCode = new OleDbParameter("@SubjectTypeCode", OleDbType.VarChar);
            paramSubjectTypeCode.Value = subjectTypeCode;
            OleDbParameter[] paramList = {paramLoginName,paramLoginPwd,paramSubjectTypeCode};
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, paramList);

        }
        /// <summary>
        /// 修改登录用户
        /// </summary>
        /// <param name="id"></param>
        /// <param name="loginUserName"></param>
        /// <param name="subjectCode"></param>
        /// <returns></returns>
        public int UpdateLoginUser(int id, string loginUserName, string subjectCode)
        {
            // Changes the name and subject code but not the password, which UpdateLoginUserPwd
            // handles; the update has no IsDelete filter, so it also changes a soft-deleted row
            // with that ID.
            OleDbParameter paramLoginName = new OleDbParameter("@LoginName", OleDbType.VarChar);
            paramLoginName.Value = loginUserName;
            OleDbParameter paramSubjectCode = new OleDbParameter("@SubjectTypeCode", OleDbType.VarChar);
            paramSubjectCode.Value = subjectCode;
            OleDbParameter[] paramList = { paramLoginName, paramSubjectCode };
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_EDIT_USER, id), paramList);
        }
        /// <summary>
        /// 修改登录用户密码
        /// </summary>
        /// <param name="id"></param>
        /// <param name="loginUserPwd"></param>
        /// <returns></returns>
        public int UpdateLoginUserPwd(int id, string loginUserPwd)
        {
            // Only LoginPwd changes, written exactly as passed in.
            OleDbParameter paramLoginPwd = new OleDbParameter("@LoginPwd", OleDbType.VarChar);
            paramLoginPwd.Value = loginUserPwd;
            OleDbParameter[] paramList = { paramLoginPwd };
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_EDIT_USERPWD, id), paramList);
        }

        /// <summary>
        /// 保存Mdc用户
        /// </summary>
        /// <param name="id"></param>
        /// <param name="mdcUserName"></param>
        /// <param name="mdcUserPwd"></param>
        /// <returns></returns>
        public int SaveMdcUser(int id, string mdcUserName, string mdcUserPwd)
        {
            // Both Mdc columns are replaced together; writing empty strings unlinks the account,
            // after which GetUserByMdcUser with a null or empty name would match this user.
            OleDbParameter paramMdcUserName = new OleDbParameter("@MdcUserName", OleDbType.VarChar);
            paramMdcUserName.Value = mdcUserName;
            OleDbParameter paramMdcUserimePwd = new OleDbParameter("@MdcUserPwd", OleDbType.VarChar);
            paramMdcUserimePwd.Value = mdcUserPwd;
            OleDbParameter[] paramList = { paramMdcUserName, paramMdcUserimePwd };
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_EDIT_MDCUSER, id), paramList);
        }
        /// <summary>
        /// 保存医保用户
        /// </summary>
        /// <param name="id"></param>
        /// <param name="mirivexUserName"></param>
        /// <param name="mirivexRealName"></param>
        /// <param name="mirivexUserPwd"></param>
        /// <param name="doctorID"></param>
        /// <param name="useType"></param>
        /// <param name="mirivexEffectDate"></param>
        /// <param name="mirivexSex"></param>
        /// <returns></returns>
        public int SaveMIRIVEXUser(int id, string mirivexUserName, string mirivexRealName, string mirivexUserPwd, long doctorID, int useType, string mirivexEffectDate,bool mirivexSex)
        {
            // The parameter named @MIRIVEXUserPwd carries mirivexUserPwd and the one named
            // @MIRIVEXRealName carries mirivexRealName, although their variable names say the
            // reverse. What counts is their position in the array below.
            OleDbParameter paramMIRIVEXUserName = new OleDbParameter("@MIRIVEXUserName", OleDbType.VarChar);
            paramMIRIVEXUserName.Value = mirivexUserName;
            OleDbParameter paramMIRIVEXRealName = new OleDbParameter("@MIRIVEXUserPwd", OleDbType.VarChar);
            paramMIRIVEXRealName.Value = mirivexUserPwd;
            // DoctorID is bound as a 64-bit integer to hold the long argument, and the sex flag as
            // a Boolean.
            OleDbParameter paramDoctorID = new OleDbParameter("@DoctorID", OleDbType.BigInt);
            paramDoctorID.Value = doctorID;
            OleDbParameter paramUseType = new OleDbParameter("@UseType", OleDbType.Integer);
            paramUseType.Value = useType;
            OleDbParameter paramMIRIVEXEffectiveDate = new OleDbParameter("@MIRIVEXEffectiveDate", OleDbType.VarChar);
            paramMIRIVEXEffectiveDate.Value = mirivexEffectDate;
            OleDbParameter paramMIRIVEXUserSex = new OleDbParameter("@MIRIVEXUserSex", OleDbType.Boolean);
            paramMIRIVEXUserSex.Value = mirivexSex;
            OleDbParameter paramMIRIVEXUserPwd = new OleDbParameter("@MIRIVEXRealName", OleDbType.VarChar);
            paramMIRIVEXUserPwd.Value = mirivexRealName;
            // The order name, password, DoctorID, UseType, effective date, sex, real name matches
            // the SET list of SQL_EDIT_MIRIVEX_USER; reordering it would move values into
            // neighbouring columns.
            OleDbParameter[] paramList = { paramMIRIVEXUserName, paramMIRIVEXRealName, paramDoctorID, paramUseType, paramMIRIVEXEffectiveDate, paramMIRIVEXUserSex, paramMIRIVEXUserPwd };
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_EDIT_MIRIVEX_USER, id), paramList);
        }
        /// <summary>
        /// 删除一个
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id)
        {
            // Only IsDelete changes, so the row stays but no lookup in this class returns it; the
            // result is 0 when no row has that ID.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_DELETE, id));
        }
        /// <summary>
        /// 保存授权
        /// </summary>
        /// <param name="loginId"></param>
        /// <param name="authenticationCode"></param>
        /// <param name="tkey"></param>
        /// <returns></returns>
        public int SaveMIRIVEXAuthenticationCode(int loginId, string authenticationCode, string tkey)
        {
            // Writes the code and TKey together for the user given by loginId; ClearMIRIVEXUser
            // leaves both in place.
            OleDbParameter paramAC = new OleDbParameter("@MIRIVEXAuthenticationCode", OleDbType.VarChar);
            paramAC.Value = authenticationCode;
            OleDbParameter paramTKey = new OleDbParameter("@TKey", OleDbType.VarChar);
            paramTKey.Value = tkey;
            OleDbParameter[] paramList = { paramAC, paramTKey };
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_EDIT_AC, loginId), paramList);
        }
        /// <summary>
        /// 清除医保用户
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int ClearMIRIVEXUser(int id)
        {
            // Blanks the MIRIVEX name, password and effective date, sets DoctorID to 0 and UseType
            // to 1, and keeps MIRIVEXUserSex, MIRIVEXRealName, MIRIVEXAuthenticationCode and TKey.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_MIRIVEX_USER_CLEAR, id));
        }
    }
}
