/*
 * Lets the logged-in user change their own password, using the login identity held in UserLogin.
 * The constructor shows that user's ID, name and role. On OK, the two new-password boxes must
 * match. Then the old password is checked against the stored one through
 * SecurityDES.ConvertSecString. Only then is the converted new password saved through
 * UsersRHPSBLL.
 */
namespace NormeTra.RHPS.Windows.Login
{
    using NormeTra.RHPS.BLL;
    using NormeTra.RHPS.Common;
    using NormeTra.RHPS.Facade;
    using NormeTra.RHPS.Model;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class EditLoginPasswordFrm : Form
    {
        private Button btnCancel;
        private Button btnOK;
        private IContainer components = null;
        private ErrorProvider error;
        private GroupBox gpbUser;
        private Label lblID;
        private Label lblNewPassword;
        private Label lblPassworded;
        private Label lblRePassword;
        private Label lblRole;
        private Label lblUser;
        private TextBox txtNewPassword;
        private TextBox txtPassworded;
        private TextBox txtRePassword;
        private TextBox txtRole;
        private TextBox txtUser;
        private UsersRHPSBLL usersRHPSBLL = new UsersRHPSBLL();

        /// <summary>
        /// Fills the controls in ShowUser only after InitializeComponent has created them.
        /// </summary>
        public EditLoginPasswordFrm()
        {
            this.InitializeComponent();
            this.ShowUser();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears any earlier mismatch mark so it does not linger after the user corrects
                // the input.
                this.error.Clear();
                if (this.txtNewPassword.Text != this.txtRePassword.Text)
                {
                    this.error.SetError(this.txtRePassword, "两次录入的密码不一致！");
                }
                else
                {
                    // Reloads the stored record by login name, so the old password is compared
                    // with the current database value.
                    Users user = this.usersRHPSBLL.GetUser(UserLogin.LoginName);
                    // Both sides are in converted form, so the typed old password is converted
                    // before the equality test.
                    if (user.LoginPwd == SecurityDES.ConvertSecString(this.txtPassworded.Text))
                    {
                        string pwd = SecurityDES.ConvertSecString(this.txtNewPassword.Text);
                        // The form closes only when the update reports at least one affected row;
                        // a zero result leaves it open with no message.
                        if (this.usersRHPSBLL.UpdateLoginUserPwd(UserLogin.LoginID, pwd) > 0)
                        {
                            MessageBox.Show("密码修改成功！", "成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            base.Close();
                        }
                    }
                    else
                    {
                        MessageBox.Show("原密码输入错误！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure from lookup, conversion or update is shown as a message box instead
                // of escaping the click handler.
                MessageBox.Show(exception.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void EditPasswordFrm_Paint(object sender, PaintEventArgs e)
        {
            using (Pen whitePen = new Pen(Color.White, 2f))
            {
                // Draws a two-pixel white line and then a shadow-coloured line over the same
                // start, 10 pixels above the OK button, giving an etched separator.
                e.Graphics.DrawLine(whitePen, new Point(10, this.btnOK.Top - 10), new Point(this.Width - 15, this.btnOK.Top - 10));
            }
            using (Pen shadowPen = new Pen(SystemColors.ButtonShadow))
            {
                e.Graphics.DrawLine(shadowPen, new Point(10, this.btnOK.Top - 10), new Point(this.Width - 0x11, this.btnOK.Top - 10));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(EditLoginPasswordFrm));
            this.gpbUser = new System.Windows.Forms.GroupBox();
            this.txtRole = new System.Windows.Forms.TextBox();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblRole = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblID = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblPassworded = new System.Windows.Forms.Label();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.lblRePassword = new System.Windows.Forms.Label();
            this.txtPassworded = new System.Windows.Forms.TextBox();
            this.txtNewPassword = new System.Windows.Forms.TextBox();
            this.txtRePassword = new System.Windows.Forms.TextBox();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.gpbUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) this.error).BeginInit();
            base.SuspendLayout();
            this.gpbUser.Controls.Add(this.txtRole);
            this.gpbUser.Controls.Add(this.txtUser);
            this.gpbUser.Controls.Add(this.lblRole);
            this.gpbUser.Controls.Add(this.lblUser);
            this.gpbUser.Controls.Add(this.lblID);
            this.gpbUser.Enabled = false;
            this.gpbUser.Location = new System.Drawing.Point(12, 12);
            this.gpbUser.Name = "gpbUser";
            this.gpbUser.Size = new System.Drawing.Size(336, 0x35);
            this.gpbUser.TabIndex = 0;
            this.gpbUser.TabStop = false;
            this.gpbUser.Text = "用户";
            this.txtRole.Location = new System.Drawing.Point(0xdd, 0x12);
            this.txtRole.Name = "txtRole";
            this.txtRole.Size = new System.Drawing.Size(100, 0x15);
            this.txtRole.TabIndex = 4;
            this.txtUser.Location = new System.Drawing.Point(0x43, 0x12);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(100, 0x15);
            this.txtUser.TabIndex = 3;
            this.lblRole.AutoSize = true;
            this.lblRole.Location = new System.Drawing.Point(0xba, 0x15);
            this.lblRole.Name = "lblRole";
            this.lblRole.Size = new System.Drawing.Size(0x1d, 12);
            this.lblRole.TabIndex = 2;
            this.lblRole.Text = "角色";
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(0x14, 0x15);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(0x29, 12);
            this.lblUser.TabIndex = 0;
            this.lblUser.Text = "用户名";
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(6, 0x15);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(0x11, 12);
            this.lblID.TabIndex = 1;
            this.lblID.Text = "ID";
            this.lblID.Visible = false;
            this.btnOK.Location = new System.Drawing.Point(0xac, 0xe0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(0x4b, 0x22);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(0x111, 0xe0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(0x4b, 0x22);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.lblPassworded.AutoSize = true;
            this.lblPassworded.Location = new System.Drawing.Point(0x4d, 100);
            this.lblPassworded.Name = "lblPassworded";
            this.lblPassworded.Size = new System.Drawing.Size(0x29, 12);
            this.lblPassworded.TabIndex = 4;
            this.lblPassworded.Text = "原密码";
            this.lblNewPassword.AutoSize = true;
            this.lblNewPassword.Location = new System.Drawing.Point(0x4d, 0x83);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new System.Drawing.Size(0x29, 12);
            this.lblNewPassword.TabIndex = 5;
            this.lblNewPassword.Text = "新密码";
            this.lblRePassword.AutoSize = true;
            this.lblRePassword.Location = new System.Drawing.Point(0x4d, 0xa1);
            this.lblRePassword.Name = "lblRePassword";
            this.lblRePassword.Size = new System.Drawing.Size(0x35, 12);
            this.lblRePassword.TabIndex = 6;
            this.lblRePassword.Text = "确认密码";
            this.txtPassworded.Location = new System.Drawing.Point(0x87, 90);
            this.txtPassworded.Name = "txtPassworded";
            this.txtPassworded.Size = new System.Drawing.Size(0x71, 0x15);
            this.txtPassworded.TabIndex = 7;
            this.txtNewPassword.Location = new System.Drawing.Point(0x87, 0x7a);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.Size = new System.Drawing.Size(0x70, 0x15);
            this.txtNewPassword.TabIndex = 8;
            this.txtNewPassword.UseSystemPasswordChar = true;
            this.txtRePassword.Location = new System.Drawing.Point(0x87, 0x98);
            this.txtRePassword.Name = "txtRePassword";
            this.txtRePassword.Size = new System.Drawing.Size(0x70, 0x15);
            this.txtRePassword.TabIndex = 9;
            this.txtRePassword.UseSystemPasswordChar = true;
            this.error.ContainerControl = this;
            this.error.Icon = (System.Drawing.Icon) manager.GetObject("error.Icon");
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x16b, 0x117);
            base.Controls.Add(this.txtRePassword);
            base.Controls.Add(this.txtNewPassword);
            base.Controls.Add(this.txtPassworded);
            base.Controls.Add(this.lblRePassword);
            base.Controls.Add(this.lblNewPassword);
            base.Controls.Add(this.lblPassworded);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.gpbUser);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.Icon = (System.Drawing.Icon) manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "EditLoginPasswordFrm";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改密码";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.EditPasswordFrm_Paint);
            this.gpbUser.ResumeLayout(false);
            this.gpbUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) this.error).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void ShowUser()
        {
            this.lblID.Text = UserLogin.LoginID.ToString();
            this.txtUser.Text = UserLogin.LoginName;
            // The role is derived only from the ID: ID 1 shows the first role label, and any other
            // ID shows the second.
            this.txtRole.Text = (UserLogin.LoginID == 1) ? "管理员" : "医生";
        }
    }
}
