/*
 * Creates, reads, updates and deletes user accounts and the MIRIVEX credentials attached to them.
 * Single-user reads go through ToTblUsers, which copies the first row of a UsersDAL result into a
 * Users object. On the way it runs the stored effective date and password through
 * SecurityDES.DecryptTo. SaveMIRIVEXUser, SaveMIRIVEXAuthenticationCode and ClearMIRIVEXUser
 * switch to CP_UserInfoDAL when Config.ConnectVer equals "多机版"; every other method uses UsersDAL
 * whatever the setting. A shared instance is available through Instance.
 */
using System;
using System.Data;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using NormeTra.Net.Unit;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS.BLL
{
    public class UsersRHPSBLL
    {
        private UsersDAL usersDAL = new UsersDAL();
        private CP_UserInfoDAL cp_UserInfoDAL = new CP_UserInfoDAL();
        /// <summary>
        /// Created once when the type is initialized, and Instance always returns this same object,
        /// so its DAL fields are shared by every caller that uses it. The implicit constructor is
        /// public, so other code can still create separate instances with their own DAL objects.
        /// </summary>
        private static readonly UsersRHPSBLL _instance = new UsersRHPSBLL();
        public static UsersRHPSBLL Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// 新增用户
        /// </summary>
        /// <param name="loginName"></param>
        /// <param name="loginPwd"></param>
        /// <param name="mdcUserName"></param>
        /// <param name="mdcUserPwd"></param>
        /// <returns></returns>
        public int AddUser(string loginName, string loginPwd,string mdcUserName,string mdcUserPwd)
        {
             return  usersDAL.AddUser(loginName,loginPwd,mdcUserName,mdcUserPwd);
        }

        /// <summary>
        /// 根据厂家分配的用户名返回用户信息
        /// </summary>
        /// <param name="mdcUser"></param>
        /// <returns></returns>
        public Users GetUserByMdcUser(string mdcUser)
        {

            DataTable tbl = usersDAL.GetUserByMdcUser(mdcUser);
            return ToTblUsers(tbl);
        }

        /// <summary>
        /// Never returns null. An empty table gives a new Users with default values, and when there
        /// are several rows only row 0 is read.
        /// </summary>
        private Users ToTblUsers(DataTable tbl)
        {
            Users user = new Users();
            try
            {
                if (tbl.Rows.Count > 0)
                {
                    user.ID = Converter.StrToInt(tbl.Rows[0]["ID"].ToString());
                    user.MIRIVEXUserName = tbl.Rows[0]["MIRIVEXUserName"].ToString();
                    string pwd = tbl.Rows[0]["MIRIVEXUserPwd"].ToString();
                    // Cleared first, so the password stays "" unless a stored value is present and
                    // decrypts without throwing.
                    user.MIRIVEXUserPwd = "";
                    user.DoctorID = Converter.StrToLong(tbl.Rows[0]["DoctorID"].ToString(), 0);
                    user.LoginName = tbl.Rows[0]["LoginName"].ToString();
                    user.LoginPwd = tbl.Rows[0]["LoginPwd"].ToString();
                    user.MdcUserName = tbl.Rows[0]["MdcUserName"].ToString();
                    user.MdcUserPwd = tbl.Rows[0]["MdcUserPwd"].ToString();
                    user.UseType = Converter.StrToInt(tbl.Rows[0]["UseType"].ToString(), 1);
                    user.MIRIVEXUserSex = Converter.StrToBool(tbl.Rows[0]["MIRIVEXUserSex"].ToString(), false);
                    user.MIRIVEXAuthenticationCode = tbl.Rows[0]["MIRIVEXAuthenticationCode"].ToString();
                    user.MIRIVEXRealName = tbl.Rows[0]["MIRIVEXRealName"].ToString();
                    user.TKey = tbl.Rows[0]["TKey"].ToString();
                    user.DoctorSubjectStudio = tbl.Rows[0]["SubjectType"].ToString();
                    user.DoctorSubjectStudioCode = tbl.Rows[0]["SubjectTypeCode"].ToString();

                    // A non-empty stored value is passed through SecurityDES.DecryptTo and then
                    // converted. An empty value falls back to DateTime.Now.Date, so a blank column
                    // read on any day gives that day at 00:00.
                    string effectDate = tbl.Rows[0]["MIRIVEXEffectiveDate"].ToString();
                    if (!string.IsNullOrEmpty(effectDate))
                    {
                        user.MIRIVEXEffectiveDate = Converter.StrToDateTime(SecurityDES.DecryptTo(effectDate));
                    }
                    else
                    {
                        user.MIRIVEXEffectiveDate = DateTime.Now.Date;
                    }
                    // The password is decrypted after the date, so an exception while handling the
                    // date skips this step and leaves MIRIVEXUserPwd as "".
                    if (!string.IsNullOrEmpty(pwd))
                    {
                        user.MIRIVEXUserPwd = SecurityDES.DecryptTo(pwd);
                    }
                    return user;
                }
            }
            catch { }
            // Reached when there are no rows, or after any exception inside the try. In the
            // exception case, fields assigned before the failure keep their values and the rest
            // keep their defaults.
            return user;
        }

        /// <summary>
        /// 按自己的用户名返回用户信息
        /// </summary>
        /// <param name="loginName"></param>
        /// <returns></returns>
        public Users GetUser(string loginName)
        {
            DataTable tbl = usersDAL.GetUser(loginName);
            return ToTblUsers(tbl);
        }

        /// <summary>
        /// 按ID返回用户
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Users GetUser(int id)
        {
            DataTable tbl= usersDAL.GetUser(id);
            return ToTblUsers(tbl);
        }

        /// <summary>
        /// 返回所有的合处方用户
        /// </summary>
        /// <returns></returns>
        public DataTable GetUser()
        {
            return usersDAL.GetUser();
        }

        /// <summary>
        /// This three-argument overload takes a subjectCode in place of the Mdc user name and
        /// password used by the four-argument AddUser.
        /// </summary>
        public int AddUser(string loginName, string loginPwd, string subjectCode)
        {
           return  usersDAL.AddUser(loginName, loginPwd, subjectCode);
        }

       public int UpdateLoginUser(int id, string loginUserName, string subjectCode)
        {
            return usersDAL.UpdateLoginUser(id,loginUserName,subjectCode);

        }

       public int UpdateLoginUserPwd(int id, string loginUserPwd)
        {
            return usersDAL.UpdateLoginUserPwd(id, loginUserPwd);
        }

        
        public int SaveMdcUser(int id, string mdcUserName,string mdcUserPwd)
        {
            return usersDAL.SaveMdcUser(id, mdcUserName, mdcUserPwd);
        }

        /// <summary>
        /// 保存合处方账号
        /// </summary>
        /// <param name="id"></param>
        /// <param name="mirivexUserName"></param>
        /// <param name="mirivexUserPwd"></param>
        /// <param name="doctorID"></param>
        /// <returns></returns>
        public int SaveMIRIVEXUser(int id, string mirivexUserName, string mirivexRealName, string mirivexUserPwd, long doctorID, int useType, string mirivexEffectDatePwd,bool mirivexSex)
        {
           // mirivexEffectDatePwd is forwarded exactly as given; nothing is encrypted here,
           // although ToTblUsers decrypts the stored date when it reads it back.
           if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_UserInfoDAL.SaveMIRIVEXUser(id, mirivexUserName, mirivexRealName, mirivexUserPwd, doctorID, useType, mirivexEffectDatePwd, mirivexSex);
            }
            else
            return usersDAL.SaveMIRIVEXUser(id, mirivexUserName, mirivexRealName, mirivexUserPwd, doctorID, useType,mirivexEffectDatePwd,mirivexSex);
        }

        public int SaveMIRIVEXAuthenticationCode(int loginId,string authenticationCode,string tkey)
        {
           if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_UserInfoDAL.SaveMIRIVEXAuthenticationCode(loginId, authenticationCode, tkey);
            }
            else
            return usersDAL.SaveMIRIVEXAuthenticationCode(loginId, authenticationCode, tkey);

        }

        public int Delete(int id)
        {
            return usersDAL.Delete(id);
        }

        public int ClearMIRIVEXUser(int id)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_UserInfoDAL.ClearMIRIVEXUser(id);
            }
            else
            return usersDAL.ClearMIRIVEXUser(id);
        }
    }
}
