/*
 * Edits local login accounts in a dialog. RefreshGrid loads the users into the grid, and each
 * change of grid selection runs ShowUser, which copies the current row into the edit fields and
 * records its ID in userID and its pharmacy user in boundMdcUser. btnSave_Click checks the fields,
 * adds a user when userID is 0 or updates the selected one otherwise, stores a pharmacy binding
 * when one was picked and verified, then reloads the grid. btnNew_Click clears the selection so
 * that userID drops to 0, and btnDelete_Click removes the selected user. The pharmacy user
 * controls are enabled only when Config.IsConnectBRIMETEC is true.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Facade;

namespace NormeTra.RHPS
{
    /// <summary>
    /// 本机用户：新增、修改（用户名、科别、密码、绑定药房用户）、删除。
    /// 只有管理员（ID 为 1）能新增、删除和修改他人；管理员本身不能删除。
    /// </summary>
    public class frmUsers : Form
    {
        private const int ADMIN_ID = 1;

        private UsersRHPSBLL usersRHPSBLL = new UsersRHPSBLL();
        private BaseInfoBLL baseInfoBLL = new BaseInfoBLL();
        /// <summary>
        /// Set by ShowUser from the current row; btnSave_Click and btnDelete_Click act on whatever
        /// this holds.
        /// </summary>
        private int userID = 0;   //0 为新增
        /// <summary>
        /// Pharmacy user name of the shown row; btnSave_Click compares the combo selection with it
        /// to tell an unchanged binding from a new one.
        /// </summary>
        private string boundMdcUser = "";

        private DataGridView dgvUsers;
        private Label label1;
        private TextBox txtLoginName;
        private Label label2;
        private ComboBox cboSubject;
        private Label label3;
        private TextBox txtPwd;
        private Label label4;
        private TextBox txtRePwd;
        private Label label5;
        private ComboBox cboMdcUser;
        private Label label6;
        private TextBox txtMdcPwd;
        private Button btnNew;
        private Button btnSave;
        private Button btnDelete;
        private Button btnClose;
        private ErrorProvider err;

        public frmUsers()
        {
            InitializeComponent();
            cboSubject.DisplayMember = "Name";
            cboSubject.ValueMember = "Code";
            // Code is the value member, so ShowUser can select a row's subject by its
            // SubjectTypeCode.
            cboSubject.DataSource = baseInfoBLL.GetBaseInfos('C', "KB");
            cboMdcUser.DisplayMember = "Name";
            cboMdcUser.Enabled = txtMdcPwd.Enabled = Config.IsConnectBRIMETEC;
            if (Config.IsConnectBRIMETEC)
            {
                // The items are added directly rather than data-bound; btnSave_Click casts
                // SelectedItem to Bind and reads its Name and Code.
                cboMdcUser.Items.AddRange(LoginFCD.Instance.GetUserInfo());
            }
            btnNew.Enabled = btnDelete.Enabled = UserLogin.LoginID == ADMIN_ID;
            RefreshGrid();
        }

        private void RefreshGrid()
        {
            DataTable dt = usersRHPSBLL.GetUser();
            if (UserLogin.LoginID != ADMIN_ID)
            {
                // Non-administrators see only their own row; for example, LoginID 5 gives the
                // filter ID=5.
                dt.DefaultView.RowFilter = "ID=" + UserLogin.LoginID;
            }
            dgvUsers.DataSource = dt.DefaultView;
            ShowUser();
        }

        private void ShowUser()
        {
            err.Clear();
            // With no current row (an empty grid, or after btnNew_Click), row is null, which
            // empties every field and sets userID to 0.
            DataRowView row = dgvUsers.CurrentRow == null ? null : dgvUsers.CurrentRow.DataBoundItem as DataRowView;
            userID = row == null ? 0 : Convert.ToInt32(row["ID"]);
            txtLoginName.Text = row == null ? "" : row["LoginName"].ToString();
            if (row == null)
                cboSubject.SelectedIndex = -1;
            else
                cboSubject.SelectedValue = row["SubjectTypeCode"].ToString();
            cboMdcUser.Text = boundMdcUser = row == null ? "" : row["MdcUserName"].ToString();
            txtPwd.Text = txtRePwd.Text = txtMdcPwd.Text = "";
        }

        private void dgvUsers_SelectionChanged(object sender, EventArgs e)
        {
            ShowUser();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            dgvUsers.ClearSelection();
            // A null CurrentCell leaves CurrentRow null, so ShowUser sets up the form for a new
            // user.
            dgvUsers.CurrentCell = null;
            ShowUser();
            txtLoginName.Focus();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                err.Clear();
                string loginName = txtLoginName.Text.Trim();
                if (loginName == "")
                {
                    err.SetError(txtLoginName, "用户名不能为空！");
                    return;
                }
                // A name held by another ID is rejected, but the user's own ID passes, so saving
                // an existing user under its unchanged name works.
                int sameID = usersRHPSBLL.GetUser(loginName).ID;
                if (sameID > 0 && sameID != userID)
                {
                    err.SetError(txtLoginName, "该用户名已经存在！");
                    return;
                }
                if (txtPwd.Text != txtRePwd.Text)
                {
                    err.SetError(txtRePwd, "两次录入的密码不一致！");
                    return;
                }
                Bind mdcUser = cboMdcUser.SelectedItem as Bind;
                // Keeping the already bound user with an empty password means the binding is
                // unchanged, so nothing is verified or saved; typing a password verifies it and
                // saves the binding again.
                if (mdcUser != null && mdcUser.Name == boundMdcUser && txtMdcPwd.Text == "")
                {
                    mdcUser = null;   //绑定未变
                }
                if (mdcUser != null && !LoginFCD.Instance.IsLogin(int.Parse(mdcUser.Code), txtMdcPwd.Text))
                {
                    err.SetError(txtMdcPwd, "药房用户密码错误！");
                    return;
                }
                string subjectCode = cboSubject.SelectedValue == null ? "" : cboSubject.SelectedValue.ToString();
                if (userID == 0)
                {
                    usersRHPSBLL.AddUser(loginName, SecurityDES.ConvertSecString(txtPwd.Text), subjectCode);
                    // The new ID is read back by name so that the binding saved below goes to the
                    // new row.
                    userID = usersRHPSBLL.GetUser(loginName).ID;
                }
                else
                {
                    usersRHPSBLL.UpdateLoginUser(userID, loginName, subjectCode);
                    // An empty password field on an existing user keeps the stored password.
                    if (txtPwd.Text != "")
                    {
                        usersRHPSBLL.UpdateLoginUserPwd(userID, SecurityDES.ConvertSecString(txtPwd.Text));
                    }
                }
                if (mdcUser != null)
                {
                    usersRHPSBLL.SaveMdcUser(userID, mdcUser.Name, SecurityDES.ConvertSecString(txtMdcPwd.Text));
                }
                // Reloading runs ShowUser again, which clears all three password fields.
                RefreshGrid();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // With no user selected, nothing is deleted.
            if (userID == 0) return;
            if (userID == ADMIN_ID)
            {
                err.SetError(txtLoginName, "管理员不能删除！");
                return;
            }
            usersRHPSBLL.Delete(userID);
            RefreshGrid();
        }

        private void InitializeComponent()
        {
            this.dgvUsers = new DataGridView { Location = new Point(12, 12), Size = new Size(300, 280), Name = "dgvUsers", ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, MultiSelect = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoGenerateColumns = false };
            this.dgvUsers.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "LoginName", HeaderText = "用户名", Width = 100 });
            this.dgvUsers.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "SubjectType", HeaderText = "科别", Width = 90 });
            this.dgvUsers.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "MdcUserName", HeaderText = "药房用户", Width = 90 });
            this.label1 = new Label { Location = new Point(330, 16), AutoSize = true, Text = "用户名" };
            this.txtLoginName = new TextBox { Location = new Point(420, 12), Size = new Size(150, 21), MaxLength = 50, Name = "txtLoginName" };
            this.label2 = new Label { Location = new Point(330, 46), AutoSize = true, Text = "科别" };
            this.cboSubject = new ComboBox { Location = new Point(420, 42), Size = new Size(150, 20), DropDownStyle = ComboBoxStyle.DropDownList, Name = "cboSubject" };
            this.label3 = new Label { Location = new Point(330, 76), AutoSize = true, Text = "密码" };
            this.txtPwd = new TextBox { Location = new Point(420, 72), Size = new Size(150, 21), PasswordChar = '*', Name = "txtPwd" };
            this.label4 = new Label { Location = new Point(330, 106), AutoSize = true, Text = "确认密码" };
            this.txtRePwd = new TextBox { Location = new Point(420, 102), Size = new Size(150, 21), PasswordChar = '*', Name = "txtRePwd" };
            this.label5 = new Label { Location = new Point(330, 146), AutoSize = true, Text = "药房用户" };
            this.cboMdcUser = new ComboBox { Location = new Point(420, 142), Size = new Size(150, 20), DropDownStyle = ComboBoxStyle.DropDownList, Name = "cboMdcUser" };
            this.label6 = new Label { Location = new Point(330, 176), AutoSize = true, Text = "药房密码" };
            this.txtMdcPwd = new TextBox { Location = new Point(420, 172), Size = new Size(150, 21), PasswordChar = '*', Name = "txtMdcPwd" };
            this.btnNew = new Button { Location = new Point(330, 225), Size = new Size(75, 28), Text = "新增", Name = "btnNew" };
            this.btnSave = new Button { Location = new Point(413, 225), Size = new Size(75, 28), Text = "保存", Name = "btnSave" };
            this.btnDelete = new Button { Location = new Point(496, 225), Size = new Size(75, 28), Text = "删除", Name = "btnDelete" };
            this.btnClose = new Button { Location = new Point(496, 264), Size = new Size(75, 28), Text = "关闭", Name = "btnClose", DialogResult = DialogResult.Cancel };
            this.err = new ErrorProvider { ContainerControl = this };
            this.dgvUsers.SelectionChanged += new EventHandler(this.dgvUsers_SelectionChanged);
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.Controls.AddRange(new Control[] { dgvUsers, label1, txtLoginName, label2, cboSubject, label3, txtPwd, label4, txtRePwd, label5, cboMdcUser, label6, txtMdcPwd, btnNew, btnSave, btnDelete, btnClose });
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(590, 305);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmUsers";
            this.Text = "用户";
        }
    }
}
