/*
 * Handles login for a user picked by ID. It lists accounts as Bind pairs, checks a typed password
 * against the stored one, loads the chosen user's role, name and subject fields into the static
 * UserLogin state, and turns the role into the BRIMETEC_DB feature flags. GetPermission reads
 * UserLogin.MdcRoleID and UserLogin.LoginDBType, which SetUserLogin fills, so SetUserLogin has to
 * run before GetPermission. Every data call goes through the one UserBLL field.
 */
using System;
using System.Text;
using System.Data;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS.Facade
{
    public class LoginFCD
    {
        /// <summary>
        /// Shared instance, created once when the type is first used and exposed through Instance.
        /// </summary>
        private static LoginFCD _Instance = new LoginFCD();
        public static LoginFCD Instance { get { return _Instance; } }

        /// <summary>
        /// One UserBLL serves password, user and permission lookups for this facade.
        /// </summary>
        UserBLL userBLL = new UserBLL();
        /// <summary>
        /// Returns the stored password exactly as UserBLL gives it. IsLogin compares the typed
        /// password against this same value.
        /// </summary>
        public string GetMdcPassword(int id)
        {
            return userBLL.GetPassword(id);
        }
        /// <summary>
        /// 获取权限值
        /// </summary>
        public void GetPermission()
        {
            //判断锁定有没有该功能
            if (UserLogin.MdcRoleID == 0)
            {
                // Role 0 skips the permission table and starts with the connect, pay, update and
                // prescribe flags all on. The LoginDBType checks below then narrow them.
                BRIMETEC_DB.IsUserConnect = true;
                BRIMETEC_DB.IsUserPay = true;
                BRIMETEC_DB.IsUserUpdate = true;
                BRIMETEC_DB.IsPrescribe = true;
                // IndexOf is a substring test, so "HisComputers" also matches "His". With that
                // type, role 0 ends with IsPrescribe and IsUserPay off and IsShared on.
                if (UserLogin.LoginDBType.IndexOf("His")>=0)
                {
                    BRIMETEC_DB.IsPrescribe = false;
                }
                else
                {
                    SysDispositionBLL sysDispositionBLL = new SysDispositionBLL();
                    // Without a His type, the discount comes from the MdcChsDoctor setting. An
                    // empty value keeps the previous MdcChsDoctorDiscount, and a non-numeric one
                    // makes float.Parse throw.
                    string dbPara = sysDispositionBLL.GetBRIMETEC_SysDisposition("MdcChsDoctor");
                    if (!string.IsNullOrEmpty(dbPara))
                    {
                        BRIMETEC_DB.MdcChsDoctorDiscount = float.Parse(dbPara);
                    }
                }

                // Sharing is off by default and is switched on only for an HisComputers type.
                BRIMETEC_DB.IsShared = false;

                if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)
                {
                    BRIMETEC_DB.IsUserPay = false;
                    BRIMETEC_DB.IsShared = true;
                }
            }
            else
            {
                // Any other role starts with every flag off, and each code the role holds switches
                // one flag on. Codes not tested below are ignored, and a repeated code just sets
                // the same flag again.
                BRIMETEC_DB.IsUserConnect = false;
                BRIMETEC_DB.IsPrescribe = false;
                BRIMETEC_DB.IsUserPay = false;
                BRIMETEC_DB.IsUserUpdate = false;
                BRIMETEC_DB.IsShared = false;

                // Each returned row needs a Code column, which is compared as an exact string such
                // as "0601".
                DataTable dt = userBLL.GetPermission(UserLogin.MdcRoleID);
                foreach (DataRow row in dt.Rows)
                {
                    string strCode=row["Code"].ToString();
                    if (strCode.Equals("0601"))
                    {
                        BRIMETEC_DB.IsUserConnect = true;
                    }
                    if (strCode.Equals("0608"))
                    {
                        BRIMETEC_DB.IsUserPay = true;
                    }

                    if (strCode.Equals("0604"))
                    {
                        BRIMETEC_DB.IsUserUpdate = true;
                    }
                    if (strCode.Equals("0616"))
                    {
                        BRIMETEC_DB.IsShared = true;
                    }
                    // Code 0610 enables prescribing and loads the MdcChsDoctor discount only when
                    // LoginDBType does not contain "His".
                    if (strCode.Equals("0610"))
                    {
                        if (UserLogin.LoginDBType.IndexOf("His") < 0)
                        {
                            BRIMETEC_DB.IsPrescribe = true;
                            SysDispositionBLL sysDispositionBLL = new SysDispositionBLL();
                            string dbPara = sysDispositionBLL.GetBRIMETEC_SysDisposition("MdcChsDoctor");
                            if (!string.IsNullOrEmpty(dbPara))
                            {
                                BRIMETEC_DB.MdcChsDoctorDiscount = float.Parse(dbPara);
                            }
                        }

                    }
                }
                // This runs after the loop, so an HisComputers type turns pay off even when the
                // role holds code 0608.
                if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)
                {
                    BRIMETEC_DB.IsUserPay = false;
                }
            }
        }
        /// <summary>
        /// 得到所有账户信息
        /// </summary>
        public Bind[] GetUserInfo()
        {
            // Rows.IndexOf gives each row's position, so the array keeps table order, with Name as
            // text and ID as value. An empty table yields an empty array.
            DataTable dt = userBLL.GetUserInfo();
            Bind[] bindArray = new Bind[dt.Rows.Count];
            foreach (DataRow row in dt.Rows)
            {
                int iIndex = dt.Rows.IndexOf(row);
                bindArray[iIndex] = new Bind(row["Name"].ToString(), row["ID"].ToString());
            }
            return bindArray;

        }
        /// <summary>
        /// 判断登陆是否成功，成功为真，失败为假,
        /// </summary>
        /// <param name="id">登录名的ID号</param>
        /// <param name="pwd">所输入的密码</param>
        public bool IsLogin(int id,string pwd)
        {
            // The typed password goes through SecurityDES.ConvertSecString. It is then compared
            // with the stored value as UTF-16 bytes: if the lengths differ it returns false at
            // once, otherwise every byte must match.
            string oldPassword = userBLL.GetPassword(id);

            string userOldPassword = SecurityDES.ConvertSecString(pwd);

            UnicodeEncoding ue = new UnicodeEncoding();
            byte[] userPasswordByte = ue.GetBytes(userOldPassword);
            byte[] oldPasswordByte = ue.GetBytes(oldPassword);
            if (userPasswordByte.Length != oldPasswordByte.Length) return false;
            for (int i = 0; i < userPasswordByte.Length; i++)
            {
                if (userPasswordByte[i] != oldPasswordByte[i]) return false;
            }
            return true;
        }
        /// <summary>
        /// 设置登录人
        /// </summary>
        public void SetUserLogin(int id)
        {
            //得到登录人信心
            DataTable dt = userBLL.GetUserInfo(id);
            // Only the first row is used. The ID must match a user, because an empty table makes
            // Rows[0] throw.
            DataRow curRow = dt.Rows[0];

            UserLogin.MdcUserID = id;
            // RoleID must parse as an integer. GetPermission treats the value 0 as its own branch.
            UserLogin.MdcRoleID = int.Parse( curRow["RoleID"].ToString());
            UserLogin.MdcRoleName = curRow["RoleName"].ToString();

            UserLogin.MdcUserName = curRow["Name"].ToString();
            UserLogin.DoctorSubjectStudio = curRow["SubjectTypeName"].ToString();
            UserLogin.DoctorSubjectStudioCode = curRow["SubjectTypeCode"].ToString();

            SysDispositionBLL sysDispositionBLL = new SysDispositionBLL();
            // The DBType setting is written to both Config and UserLogin. This is the value
            // GetPermission searches for "His" and "HisComputers".
            Config.LoginDBType = UserLogin.LoginDBType = sysDispositionBLL.GetBRIMETEC_SysDisposition("DBType");
            BRIMETEC_POSConfig.TicketPrinter = sysDispositionBLL.GetBRIMETEC_SysDisposition("TicketPrinter");
        }

        public DataTable GetUserInfo(int id)
        {
            return userBLL.GetUserInfo(id);
        }

        /// <summary>
        /// Uses the same Name/ID binding and table order as the parameterless overload, limited to
        /// the rows UserBLL returns for the given name.
        /// </summary>
        public Bind[] GetUserInfo(string userName)
        {
            DataTable dt = userBLL.GetUserInfo(userName);
            Bind[] bindArray = new Bind[dt.Rows.Count];
            foreach (DataRow row in dt.Rows)
            {
                int iIndex = dt.Rows.IndexOf(row);
                bindArray[iIndex] = new Bind(row["Name"].ToString(), row["ID"].ToString());
            }
            return bindArray;
        }
    }
}
