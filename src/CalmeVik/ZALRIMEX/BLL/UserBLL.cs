/*
 * Serves user and permission lookups by picking, on each call, the CP_ DAL when Config.ConnectVer
 * equals "多机版本" and the PS_ DAL otherwise. Four DAL objects are built with the instance: a
 * user-info DAL and a role-permission DAL for each mode. GetPassword is the only method that reads
 * into its result; the others return the DAL's value unchanged.
 */
using System;
using CalmeVik.ZALRIMEX.Model;
using System.Data;
using CalmeVik.ZALRIMEX.DAL;

namespace CalmeVik.ZALRIMEX.BLL
{
    public class UserBLL
    {
        PS_UserInfoDAL userInfoDAL = new PS_UserInfoDAL();
        CP_UserInfoDAL userInfoDAL_CP = new CP_UserInfoDAL();
        PS_RolePermissionDAL ps_RolePermissionDAL = new PS_RolePermissionDAL();
        CP_RolePermissionDAL cp_RolePermissionDAL = new CP_RolePermissionDAL();
 
        /// <summary>
        /// 通过当前用户的角色ID得到其权利
        /// </summary>
        /// <param name="roleID"></param>
        /// <returns></returns>
        public System.Data.DataTable GetPermission(int roleID)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                // The fixed "06" is passed in both branches, so either mode queries the role's
                // permissions with the same code.
                return cp_RolePermissionDAL.GetSubCode(roleID, "06");
            }
            else
                return ps_RolePermissionDAL.GetSubCode(roleID, "06");
        }

        /// <summary>
        /// 获取全部用户信息
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetUserInfo()
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return userInfoDAL_CP.GetUserInfo();
            }
            else
                return userInfoDAL.GetUserInfo();
        }

        /// <summary>
        /// 修改用户登录密码
        /// </summary>
        /// <param name="id">用户编号</param>
        /// <param name="pwd">不加密的新密码</param>
        /// <returns></returns>
        public int UpdatePassword(int id, string pwd)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                // The new password goes to the DAL exactly as received; nothing in this method
                // changes it.
                return userInfoDAL_CP.UpdatePassword(id, pwd);
            }
            else
                return userInfoDAL.UpdatePassword(id, pwd);
        }

        /// <summary>
        /// 获取要登陆的用户信息
        /// </summary>
        /// <param name="id">要登陆的用户的ID</param>
        /// <returns></returns>
        public System.Data.DataTable GetUserInfo(int id)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return userInfoDAL_CP.GetUserInfo(id);
            }
            else
                return userInfoDAL.GetUserInfo(id);
        }

        /// <summary>
        /// 根据选择的用户ID找其登录密码
        /// </summary>
        /// <param name="id">要登陆的用户的ID</param>
        /// <returns></returns>
        public string GetPassword(int id)
        {
            System.Data.DataTable dt = null;
            if (Config.ConnectVer.Equals("多机版本"))
            {
                dt = userInfoDAL_CP.GetPassword(id);
            }
            else
            {
                dt = userInfoDAL.GetPassword(id);
            }
            // Assumes the DAL returned at least one row; with no row for the ID, Rows[0] throws.
            // Only the first row's Password is read, and a DBNull value becomes an empty string.
            return dt.Rows[0]["Password"].ToString();
        }
    }
}
