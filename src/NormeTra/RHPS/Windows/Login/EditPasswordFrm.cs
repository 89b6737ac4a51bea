/*
 * Changes a pharmacy user's password. The constructor shows the user's name and role. OK checks
 * the old password through LoginFCD, requires the two new entries to match, encrypts the new one
 * and writes it through UserBLL. When the changed user is the one currently logged in and a
 * LoginID is set, the same encrypted password is also stored against that login through
 * UsersRHPSBLL. Validation errors appear beside their field and leave the dialog open, and
 * exceptions are shown in a message box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Facade;

namespace NormeTra.RHPS.Windows.Login
{
    /// <summary>
    /// 修改药房管理系统用户的密码；本机用户所绑定的药房密码一并更新，以便下次登录时自动登录药房
    /// </summary>
    public class EditPasswordFrm : Form
    {
        private UserBLL userBLL = new UserBLL();
        private UsersRHPSBLL usersRHPSBLL = new UsersRHPSBLL();
        /// <summary>
        /// ID of the user being changed, fixed at construction and used by every later check and
        /// update.
        /// </summary>
        private int mdcUserID;

        private Label lblUser;
        private TextBox txtUser;
        private Label lblPassworded;
        private TextBox txtPassworded;
        private Label lblNewPassword;
        private TextBox txtNewPassword;
        private Label lblRePassword;
        private TextBox txtRePassword;
        private Button btnOK;
        private Button btnCancel;
        private ErrorProvider error;

        public EditPasswordFrm(int mdcUserId)
        {
            InitializeComponent();
            this.mdcUserID = mdcUserId;
            DataTable dt = LoginFCD.Instance.GetUserInfo(mdcUserId);
            // If no row comes back, the user box stays empty but the dialog still works.
            if (dt.Rows.Count > 0)
            {
                this.txtUser.Text = string.Format("{0}（{1}）", dt.Rows[0]["Name"], dt.Rows[0]["RoleName"]);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears earlier markers so that only this attempt's error is shown.
                this.error.Clear();
                if (!LoginFCD.Instance.IsLogin(this.mdcUserID, this.txtPassworded.Text))
                {
                    this.error.SetError(this.txtPassworded, "原密码输入错误！");
                    return;
                }
                if (this.txtNewPassword.Text != this.txtRePassword.Text)
                {
                    this.error.SetError(this.txtRePassword, "两次录入的密码不一致！");
                    return;
                }
                // The encrypted form, not the typed text, is both written to the user and passed
                // to SaveMdcUser.
                string pwd = SecurityDES.ConvertSecString(this.txtNewPassword.Text);
                // If no row is updated, the dialog stays open without any message.
                if (this.userBLL.UpdatePassword(this.mdcUserID, pwd) > 0)
                {
                    if (UserLogin.MdcUserID == this.mdcUserID && UserLogin.LoginID > 0)
                    {
                        this.usersRHPSBLL.SaveMdcUser(UserLogin.LoginID, UserLogin.MdcUserName, pwd);
                    }
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void InitializeComponent()
        {
            this.lblUser = new Label { Location = new Point(20, 22), AutoSize = true, Text = "药房用户" };
            this.txtUser = new TextBox { Location = new Point(100, 18), Size = new Size(160, 21), ReadOnly = true, Name = "txtUser" };
            this.lblPassworded = new Label { Location = new Point(20, 52), AutoSize = true, Text = "原密码" };
            this.txtPassworded = new TextBox { Location = new Point(100, 48), Size = new Size(160, 21), PasswordChar = '*', Name = "txtPassworded" };
            this.lblNewPassword = new Label { Location = new Point(20, 82), AutoSize = true, Text = "新密码" };
            this.txtNewPassword = new TextBox { Location = new Point(100, 78), Size = new Size(160, 21), PasswordChar = '*', Name = "txtNewPassword" };
            this.lblRePassword = new Label { Location = new Point(20, 112), AutoSize = true, Text = "确认新密码" };
            this.txtRePassword = new TextBox { Location = new Point(100, 108), Size = new Size(160, 21), PasswordChar = '*', Name = "txtRePassword" };
            this.btnOK = new Button { Location = new Point(104, 148), Size = new Size(75, 28), Text = "确定", Name = "btnOK" };
            this.btnCancel = new Button { Location = new Point(185, 148), Size = new Size(75, 28), Text = "取消", Name = "btnCancel", DialogResult = DialogResult.Cancel };
            this.error = new ErrorProvider { ContainerControl = this };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.Controls.AddRange(new Control[] { lblUser, txtUser, lblPassworded, txtPassworded, lblNewPassword, txtNewPassword, lblRePassword, txtRePassword, btnOK, btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(290, 190);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "EditPasswordFrm";
            this.Text = "修改药房密码";
        }
    }
}
