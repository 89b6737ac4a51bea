/*
 * Checks a user's password, loads the signed-in user into static UserLogin state, and derives
 * process-wide permission flags from the role. SetUserLogin must run before GetPermission, because
 * GetPermission branches on UserLogin.RoleID and on LoginDBType, which only SetUserLogin fills
 * from the DBType setting. UserLogin also holds the current patient that the prescription pager
 * reads for its queries.
 */
using System;
using System.Text;
using System.Data;
using CalmeVik.RHPS.BLL;
using CalmeVik.RHPS.Model;
using CalmeVik.RHPS.Common;
namespace CalmeVik.RHPS.Facade
{
    /// <summary>
    /// 用户登录及权限处理。
    /// </summary>
    public class LoginFCD
    {
        private UserBLL userBLL = new UserBLL();
        /// <summary>
        /// 获取登录DataTable数据集。
        /// </summary>
        public void GetPermission()
        {
            // Role 0 starts with every flag on, then turns some off according to the database type
            // string. Any other role starts with every flag off and turns on only those whose
            // permission codes appear in its rows.
            if (UserLogin.RoleID == 0)
            {
                BRIMETEC_DB.IsUserConnect = true;//用户是否有权限连接统计查询服务器。 
                BRIMETEC_DB.IsUserPay = true;//用户是否有权限结算。
                BRIMETEC_DB.IsUserUpdate = true;//是否有权限，修改药品的零售价。
                BRIMETEC_DB.IsPrescribe = true;//是否有权限开药。
                // This is a substring test. A LoginDBType of "HisComputers" also contains "His",
                // so for role 0 it clears IsPrescribe here and IsUserPay below, leaving only
                // IsUserConnect and IsUserUpdate on.
                if (UserLogin.LoginDBType.IndexOf("His") >= 0)
                {
                    BRIMETEC_DB.IsPrescribe = false;
                }
                else
                {
                    SysDispositionBLL sysDispositionBLL = new SysDispositionBLL();
                    //取医生的药品提成设置。
                    String mdcChsDoctorDiscount = sysDispositionBLL.GetBRIMETEC_SysDisposition("MdcChsDoctor");
                    if (!string.IsNullOrEmpty(mdcChsDoctorDiscount))
                    {
                        // float.Parse throws on a non-numeric setting; an empty setting leaves the
                        // discount at its previous value.
                        BRIMETEC_DB.MdcChsDoctorDiscount = float.Parse(mdcChsDoctorDiscount);
                    }
                }
                if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)
                {
                    BRIMETEC_DB.IsUserPay = false;
                }
            }
            else
            {
                BRIMETEC_DB.IsUserConnect = false;
                BRIMETEC_DB.IsUserPay = false;
                BRIMETEC_DB.IsUserUpdate = false;
                BRIMETEC_DB.IsPrescribe = false;
                // Each row's Code is tested against all four codes, so duplicate rows only set a
                // flag again and unlisted codes change nothing.
                DataTable dt = userBLL.GetPermission(UserLogin.RoleID);
                foreach (DataRow dr in dt.Rows)
                {
                    String code = dr["Code"].ToString();
                    if (code.Equals("0601")) BRIMETEC_DB.IsUserConnect = true;
                    if (code.Equals("0608")) BRIMETEC_DB.IsUserPay = true;
                    if (code.Equals("0604")) BRIMETEC_DB.IsUserUpdate = true;
                    // Code 0610 grants prescribing only when LoginDBType lacks "His"; in that case
                    // the doctor discount setting is read the same way as in the role-0 branch.
                    if (code.Equals("0610"))
                    {
                        if (UserLogin.LoginDBType.IndexOf("His") < 0)
                        {
                            BRIMETEC_DB.IsPrescribe = true;
                            SysDispositionBLL sysDispositionBLL = new SysDispositionBLL();
                            //取医生的药品提成设置。
                            String mdcChsDoctorDiscount = sysDispositionBLL.GetBRIMETEC_SysDisposition("MdcChsDoctor");
                            if (!string.IsNullOrEmpty(mdcChsDoctorDiscount))
                            {
                                BRIMETEC_DB.MdcChsDoctorDiscount = float.Parse(mdcChsDoctorDiscount);
                            }
                        }
                    }
                }
                // Applied after the loop, so a 0608 row cannot leave payment enabled for this
                // database type.
                if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)
                {
                    BRIMETEC_DB.IsUserPay = false;
                }
            }
        }
        /// <summary>
        /// 获取用户信息数据
        /// </summary>
        /// <returns></returns>
        public Bind[] GetUserInfo()
        {
            // Produces one Bind per user row, in row order, with Name as the first argument and ID
            // as the second.
            DataTable dt = userBLL.GetUserInfo();
            Bind[] bind = new Bind[dt.Rows.Count];
            foreach (DataRow dr in dt.Rows)
            {
                int i = dt.Rows.IndexOf(dr);
                bind[i] = new Bind(dr["Name"].ToString(), dr["ID"].ToString());
            }
            return bind;
        }
        /// <summary>
        /// 判断用户登录
        /// </summary>
        /// <param name="id"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public bool IsLogin(int id, string pwd)
        {
            // The entered password goes through SecurityDES.ConvertSecString, and its UTF-16 bytes
            // are compared with those of the string GetPassword returns. A length mismatch returns
            // false at once; otherwise the first differing byte does, and only an exact match
            // returns true. A null stored value makes GetBytes throw.
            string idpwd = userBLL.GetPassword(id);
            string newPwd = SecurityDES.ConvertSecString(pwd);
            UnicodeEncoding unicode = new UnicodeEncoding();
            byte[] bread = unicode.GetBytes(newPwd);
            byte[] bBackup = unicode.GetBytes(idpwd);
            if (bread.Length != bBackup.Length)
            {
                return false;
            }
            for (int i = 0; i < bread.Length; i++)
            {
                if (bread[i] != bBackup[i])
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 设置用户登录
        /// </summary>
        /// <param name="id"></param>
        public void SetUserLogin(int id)
        {
            // Expects at least one row, since the row indexer throws for an unknown user ID.
            // UserID is assigned before RoleID is parsed with int.Parse, so a non-integer role
            // leaves UserID changed but the role and name fields untouched.
            DataTable dt = userBLL.GetUserInfo(id);
            DataRow dr = dt.Rows[0];
            UserLogin.UserID = id;
            UserLogin.RoleID = int.Parse(dr["RoleID"].ToString());
            UserLogin.RoleName = dr["RoleName"].ToString();
            UserLogin.UserName = dr["Name"].ToString();
            SysDispositionBLL sysDispositionBLL = new SysDispositionBLL();
            //取数据库的类型。
            UserLogin.LoginDBType = sysDispositionBLL.GetBRIMETEC_SysDisposition("DBType");
        }
        /// <summary>
        /// 根据用户登录ID获取相关信息
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>DataTable</returns>
        public DataTable GetUserInfo(int id)
        {
            return userBLL.GetUserInfo(id);
        }
    }

    /// <summary>
    /// 全局的用户数据。
    /// </summary>
    public class UserLogin
    {
        public UserLogin() { }
        /// <summary>
        /// The defaults of -1 and null mean no user is signed in until SetUserLogin runs.
        /// </summary>
        private static String userName = null;
        private static int userID = -1;
        private static int roleID = -1;
        private static String roleName = null;

        /// <summary>
        /// 当前使用的病人。
        /// </summary>
        public static PaientPass CurrentPatient = new PaientPass();
        /// <summary>
        /// 登录的数据库类型。
        /// </summary>
        public static string LoginDBType = "";

        /// <summary>
        /// 用户名称
        /// </summary>
        public static String UserName
        {
            set { userName = value; }
            get { return userName; }
        }
        /// <summary>
        /// 用户ID
        /// </summary>
        public static int UserID
        {
            set { userID = value; }
            get
            {
                return userID;
            }
        }
        /// <summary>
        /// 角色ID
        /// </summary>
        public static int RoleID
        {
            set { roleID = value; }
            get { return roleID; }
        }
        /// <summary>
        /// 角色名称
        /// </summary>
        public static String RoleName
        {
            set { roleName = value; }
            get { return roleName; }
        }
    }
}
