/*
 * Login window that first carries out a restore or compact command passed in SplashFrm.ArgCommand.
 * It then connects the local database, lists the local users and checks the typed password. A
 * restore defers OpenDB until its progress callback passes 100, while a compact or no command
 * calls OpenDB straight away. A successful login fills UserLogin, tries the BRIMETEC connection
 * and hides this form behind frmMain. Because Program runs this form as the main form, closing
 * frmMain closes it and ends the application.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS
{
    /// <summary>
    /// 启动窗体：执行还原/优化数据库命令，连接本地数据库，用户登录，连接药房管理系统数据库，打开主窗体
    /// </summary>
    public class SplashFrm : Form
    {
        /// <summary>
        /// 启动参数：Restore|备份文件|数据库文件 或 Optimize|数据库文件
        /// </summary>
        public static string ArgCommand = "";

        private AccessDataBase sqlDatabase = new AccessDataBase();
        private Label lblTitle;
        private Label lblUser;
        private Label lblPwd;
        private Label lblMsg;
        private ComboBox cboUser;
        private TextBox txtPwd;
        private Button btnOK;
        private Button btnCancel;

        public SplashFrm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblTitle = new Label();
            lblUser = new Label();
            lblPwd = new Label();
            lblMsg = new Label();
            cboUser = new ComboBox();
            txtPwd = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            lblTitle.Font = new Font(Font.FontFamily, 16F, FontStyle.Bold);
            lblTitle.Location = new Point(20, 15);
            lblTitle.Size = new Size(340, 35);
            lblTitle.Text = "医生端";
            lblUser.Location = new Point(60, 70);
            lblUser.Size = new Size(60, 20);
            lblUser.Text = "用户名";
            cboUser.Location = new Point(125, 67);
            cboUser.Size = new Size(170, 20);
            lblPwd.Location = new Point(60, 102);
            lblPwd.Size = new Size(60, 20);
            lblPwd.Text = "密  码";
            txtPwd.Location = new Point(125, 99);
            txtPwd.Size = new Size(170, 21);
            txtPwd.PasswordChar = '*';
            btnOK.Location = new Point(125, 135);
            btnOK.Size = new Size(80, 28);
            btnOK.Text = "登录";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Location = new Point(215, 135);
            btnCancel.Size = new Size(80, 28);
            btnCancel.Text = "退出";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            lblMsg.Location = new Point(20, 175);
            lblMsg.Size = new Size(340, 20);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(380, 205);
            Controls.AddRange(new Control[] { lblTitle, lblUser, cboUser, lblPwd, txtPwd, btnOK, btnCancel, lblMsg });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SplashFrm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "登录";
            Load += new EventHandler(SplashFrm_Load);
        }

        private void SplashFrm_Load(object sender, EventArgs e)
        {
            // An empty ArgCommand splits into a single empty element that matches neither command,
            // so only OpenDB runs.
            string[] cmd = ArgCommand.Split('|');
            try
            {
                if (cmd[0] == "Restore" && cmd.Length == 3)
                {
                    // 还原为异步复制，复制完毕(>100)后再打开数据库
                    lblMsg.Text = "正在还原数据库，请稍候......";
                    // The form is disabled and the handler returns without calling OpenDB.
                    // Restore_Complete re-enables the form and opens the database once progress
                    // exceeds 100.
                    Enabled = false;
                    sqlDatabase.PercentCompleting += new AccessDataBase.PercentCompleteEventHandler(Restore_Complete);
                    sqlDatabase.Recover(cmd[1], cmd[2], this);
                    return;
                }
                if (cmd[0] == "Optimize" && cmd.Length == 2)
                {
                    lblMsg.Text = "正在优化数据库，请稍候......";
                    // DoEvents lets the message paint before Compact blocks the UI thread.
                    Application.DoEvents();
                    sqlDatabase.Compact(cmd[1], this);
                    MessageBox.Show("数据库优化完毕！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached after an optimize, when there is no command, or when a command throws,
            // including a restore that fails to start.
            OpenDB();
        }

        private void Restore_Complete(int percent)
        {
            // The label is capped at 100, so a callback of 101 shows 100% and is also the signal
            // that the restore has finished.
            lblMsg.Text = string.Format("正在还原数据库，请稍候......{0}%", Math.Min(percent, 100));
            if (percent > 100)
            {
                Enabled = true;
                MessageBox.Show("数据库还原完毕！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                OpenDB();
            }
        }

        /// <summary>
        /// 连接本地数据库，列出用户
        /// </summary>
        private void OpenDB()
        {
            try
            {
                lblMsg.Text = "";
                // CommonTool.GetRegeditValue runs before CommonTool.Version is read for the title.
                CommonTool.GetRegeditValue();
                lblTitle.Text = "医生端V" + CommonTool.Version;
                AccessSQLHelper.ConnectDB();
                foreach (DataRow row in UsersRHPSBLL.Instance.GetUser().Rows)
                {
                    cboUser.Items.Add(row["LoginName"].ToString());
                }
                if (cboUser.Items.Count > 0)
                {
                    cboUser.SelectedIndex = 0;
                }
                txtPwd.Select();
            }
            catch (Exception ex)
            {
                MessageBox.Show("无法打开数据库：" + ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Closing this form when the database cannot open ends Application.Run, and with
                // it the program.
                Close();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (!Login(cboUser.Text, txtPwd.Text))
                {
                    Cursor = Cursors.Default;
                    MessageBox.Show("用户名或密码错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtPwd.SelectAll();
                    txtPwd.Focus();
                    return;
                }
                lblMsg.Text = "正在加载，请稍候......";
                Application.DoEvents();
                frmMain frm = new frmMain();
                // Hide is used rather than Close because closing this main form would end the
                // message loop. frmMain's FormClosed handler closes it later.
                frm.FormClosed += delegate { Close(); };
                Hide();
                frm.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor = Cursors.Default;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 验证本地用户名和密码，成功后设置登录人并连接药房管理系统
        /// </summary>
        public static bool Login(string loginName, string password)
        {
            Users users = UsersRHPSBLL.Instance.GetUser(loginName);
            // Login fails when no local user matches (ID zero or less) or when the stored LoginPwd
            // differs from the SecurityDES conversion of the typed password.
            if (users.ID <= 0 || users.LoginPwd != SecurityDES.ConvertSecString(password))
            {
                return false;
            }
            Program.SetUserLogin(users);
            // The result stays true even if the BRIMETEC connection fails, which only leaves
            // Config.IsConnectBRIMETEC false.
            ConnectBRIMETEC(users);
            return true;
        }

        /// <summary>
        /// 安装了药房管理系统时连接其数据库（单机版PS_DB，多机版CP_DB）；
        /// 绑定的药房用户密码相符时以其身份登录并读取权限，无连接权限时断开
        /// </summary>
        private static void ConnectBRIMETEC(Users users)
        {
            Config.IsConnectBRIMETEC = false;
            try
            {
                BRIMETEC_DB brimetec_db = new BRIMETEC_DB(); // 未安装药房管理系统时抛出异常
                // Any VersionType other than "多机版" is treated as "单机版".
                Config.ConnectVer = brimetec_db.VersionType == "多机版" ? "多机版" : "单机版";
                if (Config.ConnectVer == "单机版")
                {
                    Config.IsConnectBRIMETEC = PS_DB.Connect(brimetec_db.GetConnectString_PS());
                }
                else
                {
                    SettingsXml.Read(BRIMETEC_DB.SetupPath + "BaseInfo.dll");
                    // The connection string is built from the server, database, user and password
                    // read from BaseInfo.dll in the BRIMETEC setup path.
                    CP_DB.ConnectionStringLocalTransaction = string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}",
                        SettingsXml.Server, SettingsXml.Database, SettingsXml.User, SettingsXml.Password);
                    Config.IsConnectBRIMETEC = BRIMETEC_DB.Connect();
                }
                // When connected but the local user has no bound MDC name, the method returns with
                // the flag left true, and no BRIMETEC login is made.
                if (!Config.IsConnectBRIMETEC || string.IsNullOrEmpty(users.MdcUserName))
                {
                    return;
                }
                Bind[] mdcUsers = LoginFCD.Instance.GetUserInfo(users.MdcUserName);
                // The first matching Bind's Code is taken as the MDC user ID. No match gives -1,
                // and a non-numeric Code throws into the catch.
                int mdcUserID = mdcUsers.Length > 0 ? int.Parse(mdcUsers[0].Code) : -1;
                // The flag is cleared before the password check, so a mismatch leaves it false. On
                // a match it ends as BRIMETEC_DB.IsUserConnect.
                Config.IsConnectBRIMETEC = false;
                if (mdcUserID >= 0 && LoginFCD.Instance.GetMdcPassword(mdcUserID) == users.MdcUserPwd)
                {
                    LoginFCD.Instance.SetUserLogin(mdcUserID);
                    LoginFCD.Instance.GetPermission();
                    if (BRIMETEC_DB.strVerType == "HisPerson")
                    {
                        BRIMETEC_POSConfig.Load(BRIMETEC_DB.SetupPath + "BRIMETEC.exe.Config");
                    }
                    Config.IsConnectBRIMETEC = BRIMETEC_DB.IsUserConnect;
                }
            }
            catch
            {
                Config.IsConnectBRIMETEC = false; // 无法连接时只用本地数据库
            }
        }
    }
}
