/*
 * Entry point that decides from the command line how the doctor client starts. With no arguments
 * it refuses a second running copy. An argument starting with "login" tries a direct login and
 * opens frmMain. Other arguments are gathered into SplashFrm.ArgCommand, and the splash form runs,
 * after the process relaunches itself elevated if needed. SetUserLogin fills the static UserLogin
 * state read elsewhere, and the exit handler closes CP_DB when Config.IsConnectBRIMETEC is set.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Security.Principal;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Process p = System.Diagnostics.Process.GetCurrentProcess();
            // Counts every process with this executable's name, the current one included, so a
            // length above one means another copy is running. The list is taken before any of the
            // waits below.
            Process[] ps = System.Diagnostics.Process.GetProcessesByName(p.ProcessName);
            if(args.Length>0)
            {
                 if (args[0].ToLower().IndexOf("restore") == 0)
                 {
                     // An argument beginning with "restore", in any letter case, pauses startup
                     // for five seconds.
                     System.Threading.Thread.Sleep(5000);
                 }
            }
           
            bool isRunAS = false;
            //判断应用程序是否已经运行 
            if (ps.Length > 1 && args.Length == 0)
            {
                // Only a start without arguments is refused as a duplicate. Any start with
                // arguments, including the elevated relaunch, skips this check.
                MessageBox.Show("好好医已经运行！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                Application.Exit();
            }
            else
            {
                //自动登录
                if (args.Length > 0)
                {
                    if (args[0].ToLower().IndexOf("login") == 0)
                    {
                        // On a successful command-line login, the main form runs directly and
                        // skips the splash form and the elevation step. On failure the arguments
                        // are dropped, so the normal path follows after a three-second wait.
                        if (Login(args))
                        {
                            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
                            Application.EnableVisualStyles();
                            Application.SetCompatibleTextRenderingDefault(false);
                            Application.Run(new frmMain()); 
                            return ;
                        }
                        args = new string[0] ;
                    }
                    System.Threading.Thread.Sleep(3000);
                }
                if (args.Length > 0)
                {
                    string argCommand = "";
                    // Rejoins every argument except the marker "runas" with single spaces. For
                    // example, "runas Restore|a.bak|b.mdb" gives ArgCommand "Restore|a.bak|b.mdb"
                    // and sets isRunAS.
                    for (int i = 0; i < args.Length; i++)
                    {
                        if (args[i] != "runas")
                        {
                            argCommand+=args[i]+" ";
                        }
                        else
                        {
                            isRunAS = true;
                        }
                    }
                    SplashFrm.ArgCommand = argCommand.Trim();
                }
                Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
               
                RunAdministror(args,isRunAS);
            }
        }

        //以管理员权限运行
        private static void RunAdministror(string[] args,bool isRunAs)
        {
            System.Security.Principal.WindowsIdentity uac = System.Security.Principal.WindowsIdentity.GetCurrent();
            Application.EnableVisualStyles();
            
            WindowsPrincipal userPrincipal = new WindowsPrincipal(uac);
            // A process carrying the runas marker runs the splash form without checking its role
            // again, so the elevated relaunch cannot trigger another relaunch.
            if (userPrincipal.IsInRole(WindowsBuiltInRole.Administrator)|| isRunAs)
            {
                Application.EnableVisualStyles();
                Application.Run(new SplashFrm());
            }
            else
            {
                 //以管理员身份重新运行
                try
                {
                // Restarts this executable with the runas verb and prefixes its arguments with
                // "runas" so the new process is recognised. A Win32Exception, such as a declined
                // elevation prompt, is swallowed, and this process exits either way.
                Process.Start(new ProcessStartInfo
                {
                    FileName = Application.ExecutablePath,
                    Arguments = "runas " + String.Join(" ", args),
                    Verb = "runas",
                });
                }
                catch (System.ComponentModel.Win32Exception)
                {
                }
                Application.Exit();
            }
               
        }

        internal static void SetUserLogin(Users users)
        {
            // A stored local user (ID above zero) is copied field by field into the static
            // UserLogin state. DoctorSubjectStudioCode is always reset to empty on this path.
            if (users.ID > 0)
            {
                UserLogin.LoginID = users.ID;
                UserLogin.LoginName = users.LoginName;
                UserLogin.MdcUserName = users.MdcUserName;
                UserLogin.MdcUserPwd = users.MdcUserPwd;
                UserLogin.DoctorID = users.DoctorID;
                UserLogin.UseType = users.UseType;
                UserLogin.MIRIVEXEffectiveDate = users.MIRIVEXEffectiveDate;
                UserLogin.MIRIVEXUserSex = users.MIRIVEXUserSex;
                UserLogin.MIRIVEXUserName = users.MIRIVEXUserName;
                UserLogin.MIRIVEXRealName = users.MIRIVEXRealName;
                UserLogin.MIRIVEXUserPwd = users.MIRIVEXUserPwd;
                UserLogin.MIRIVEXAuthenticationCode = users.MIRIVEXAuthenticationCode;
                UserLogin.DoctorSubjectStudio = users.DoctorSubjectStudio;
                UserLogin.DoctorSubjectStudioCode = "";
                UserLogin.TKey = users.TKey;
            }
            else if (UserLogin.MdcUserID == 0 && !string.IsNullOrEmpty(UserLogin.MdcUserName))
            {
                // With no local user, an MDC name set and MdcUserID zero, the MDC credentials are
                // saved as local user 1. That record is then applied through a recursive call.
                UsersRHPSBLL.Instance.SaveMdcUser(1, UserLogin.MdcUserName, UserLogin.MdcUserPwd );
                SetUserLogin(UsersRHPSBLL.Instance.GetUser(1));
            }
            else
            {
                //server用户为空，保存本地好医好医用户为server用户
                UsersRHPSBLL.Instance.AddUser(UserLogin.MdcUserName, UserLogin.MdcUserPwd, UserLogin.MdcUserName, UserLogin.MdcUserPwd);
                // Otherwise a local user whose login and MDC credentials both equal the current
                // MDC name and password is added. It is then looked up by MDC name and applied
                // recursively.
                Users users1 = UsersRHPSBLL.Instance.GetUserByMdcUser(UserLogin.MdcUserName);
                SetUserLogin(users1);
            }
        }

        private static bool Login(string[] items)
        {
            string[] userpwd;
            int utype;//mdc账号ID登录
            string strConn;
            Users users;
            BRIMETEC_DB brimetec_db;
            try
            {
                CommonTool.GetRegeditValue();
                // items[0] is a '|'-separated token. Field 2 must parse as the MDC user ID, and
                // field 3 is the password compared below. Missing or non-numeric fields throw into
                // the catch, which returns false.
                userpwd = items[0].Split('|');
                utype = Convert.ToInt32(userpwd[2]);
                // items[1] is a connection string with '$' in place of spaces, because
                // command-line arguments split on spaces. For example, "Data$Source=x" becomes
                // "Data Source=x". A token containing "person" connects PS_DB with it before the
                // password check.
                strConn = items[1].Replace("$", " ");

                //单机版自动登录，连接数据库
                if (items[0].ToLower().IndexOf("person") > -1)
                { 
                    Config.IsConnectBRIMETEC = PS_DB.Connect(strConn);
                    Config.ConnectVer = "单机版";
                }
               
                // 验证用户名口令是否正确
                if (LoginFCD.Instance.GetMdcPassword(utype) == userpwd[3])
                {
                    //连接本地数据库
                    
                    AccessSQLHelper.ConnectDB();
                    
                    // After LoginFCD sets the MDC login, the local user is found by
                    // UserLogin.MdcUserName, and the command-line password is stored as
                    // MdcUserPwd. SetUserLogin then runs, and its fallbacks take over when the
                    // lookup returns an ID of zero or less.
                    LoginFCD.Instance.SetUserLogin(utype);
                    users = UsersRHPSBLL.Instance.GetUserByMdcUser(UserLogin.MdcUserName);
                    UserLogin.MdcUserPwd = userpwd[3];
                    SetUserLogin(users);
                    UserLogin.IsAutoLogin = true;
                    brimetec_db = new BRIMETEC_DB();
                    LoginFCD.Instance.GetPermission();
                    if (BRIMETEC_DB.strVerType == "HisPerson")
                    {
                        BRIMETEC_POSConfig.Load(BRIMETEC_DB.SetupPath + "BRIMETEC.exe.Config");
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }
            catch (Exception Exp)
            {                  
                // Any failure is shown and counts as a failed login, which sends Main on to the
                // splash form.
                MessageBox.Show(Exp.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }
        public static void Application_ApplicationExit(object obj, EventArgs e)
        { 
            //关闭连接
            if (Config.IsConnectBRIMETEC) { CP_DB.Close();}
        }
    }
}
