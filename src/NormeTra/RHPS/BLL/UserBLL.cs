/*
 * Serves user, password, permission and database-version queries. Each call goes to the CP_ DAL
 * when Config.ConnectVer equals "多机版" and to the PS_ DAL otherwise, and the choice is made again
 * on every call. Four DAL objects are held per instance: two for user info and two for role
 * permissions. GetPassword is the only method that unpacks a result, reading one column from the
 * returned table.
 */
using System;

using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS.BLL
{
    public class UserBLL
    {
        private PS_UserInfoDAL userInfoDAL = new PS_UserInfoDAL();
        private CP_UserInfoDAL userInfoDAL_CP = new CP_UserInfoDAL();

        //返回GBMMS数据库版本
        public float GetBRIMETEC_DBVer()
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return userInfoDAL_CP.GetBRIMETEC_DBVer();
            }
            else
                return userInfoDAL.GetBRIMETEC_DBVer();
        }

        //返回数据库最低版本
        public float GetRHPS_MinVer()
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return userInfoDAL_CP.GetRHPS_MinVer();
            }
            else
                return userInfoDAL.GetRHPS_MinVer();

        }

        /// <summary>
        /// Although declared after some methods, these fields are still initialized with the other
        /// field initializers before the constructor body runs, so they exist before any method is
        /// called.
        /// </summary>
        private PS_RolePermissionDAL ps_RolePermissionDAL = new PS_RolePermissionDAL();
        private CP_RolePermissionDAL cp_RolePermissionDAL = new CP_RolePermissionDAL();
        public System.Data.DataTable GetPermission(int roleID)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                // Both branches pass the role id together with the same fixed code "06" to
                // GetSubCode.
                return cp_RolePermissionDAL.GetSubCode(roleID, "06");
            }
            else
                return ps_RolePermissionDAL.GetSubCode(roleID, "06");
        }
        public System.Data.DataTable GetUserInfo()
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return userInfoDAL_CP.GetUserInfo();
            }
            else
                return userInfoDAL.GetUserInfo();
        }

        //根据ID更新密码
        public int UpdatePassword(int id, string pwd)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return userInfoDAL_CP.UpdatePassword(id, pwd);
            }
            else
                return userInfoDAL.UpdatePassword(id, pwd);
        }

        public System.Data.DataTable GetUserInfo(string userName)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return userInfoDAL_CP.GetUserInfo(userName);
            }
            else
                return userInfoDAL.GetUserInfo(userName);
        }

        //根据ID查询用户信息
        public DataTable GetUserInfo(int id)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return userInfoDAL_CP.GetUserInfo(id);
            }
            else
                return userInfoDAL.GetUserInfo(id);
        }
        /// <summary>
        /// 根据登陆ID返回密码
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetPassword(int id)
        {
            System.Data.DataTable tbl = null;
            if (Config.ConnectVer.Equals("多机版"))
            {
                tbl = userInfoDAL_CP.GetPassword(id);
            }
            else
            {
                tbl = userInfoDAL.GetPassword(id);
            }
            // Expects at least one row: an empty table makes Rows[0] throw
            // IndexOutOfRangeException, and a null table from the DAL throws
            // NullReferenceException. Only the Password column of the first row is returned.
            return tbl.Rows[0]["Password"].ToString();
        }
    }
}
