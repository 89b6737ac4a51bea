/*
 * Dialog that creates or edits one medical-record field, held in the field model for the dialog's
 * lifetime. The create constructor takes ParentID from the directory node's Name. The edit
 * constructor strips "C_" from the node name to load the row. On OK, name and content must be
 * non-blank. The field is then inserted while ID is still 0, or updated otherwise, and TreeNodeNew
 * is built with the same naming scheme so that the caller can add or replace it in the tree.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS
{
    /// <summary>
    /// 新建或修改病历参数内容（MedicalRecordField）。确定后 TreeNodeNew 为参数节点：
    /// Name 为 "C_"+ID，ToolTipText 为内容，Tag 为 ID（与主窗口 InitNodeMedicalRecord 的节点一致）
    /// </summary>
    public class frmCreateFields : Form
    {
        private MedicalRecordFieldBLL medicalRecordFieldBLL = new MedicalRecordFieldBLL();
        private MedicalRecordField field = new MedicalRecordField();

        public TreeNode TreeNodeNew = null;

        private Label label1;
        private Label lblParent;
        private Label label2;
        private TextBox txtName;
        private Label label3;
        private TextBox txtContent;
        private Button btnOK;
        private Button btnCancel;
        private ErrorProvider err;

        /// <summary>
        /// 在目录节点 parentNode 下新建参数
        /// </summary>
        public frmCreateFields(TreeNode parentNode)
        {
            InitializeComponent();
            this.lblParent.Text = parentNode.Text;
            // The directory node's Name must be a plain integer, or int.Parse throws.
            this.field.ParentID = int.Parse(parentNode.Name);
        }

        /// <summary>
        /// 修改参数，nodeName 为参数节点名 "C_"+ID
        /// </summary>
        public frmCreateFields(string nodeName, string parentText)
        {
            InitializeComponent();
            this.Text = "修改病历参数";
            this.lblParent.Text = parentText;
            // Replace removes every "C_", not only a leading one; for example, "C_15" becomes
            // "15".
            DataTable dt = medicalRecordFieldBLL.GetMedicalRecordField(nodeName.Replace("C_", ""));
            // If no row is found, ID stays 0 and OK will insert a new field.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                this.field.ID = Convert.ToInt32(dr["ID"]);
                this.field.ParentID = Convert.ToInt32(dr["ParentID"]);
                this.txtName.Text = dr["Name"].ToString();
                this.txtContent.Text = dr["Content"].ToString();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                err.Clear();
                if (txtName.Text.Trim() == "")
                {
                    err.SetError(txtName, "名称不能为空！");
                    return;
                }
                if (txtContent.Text.Trim() == "")
                {
                    err.SetError(txtContent, "内容不能为空！");
                    return;
                }
                field.Name = txtName.Text.Trim();
                // The name is stored trimmed, but the content keeps its spaces and line breaks.
                field.Content = txtContent.Text;
                if (field.ID == 0)
                {
                    medicalRecordFieldBLL.Insert(field);
                    // After the insert, the new ID is taken as the MaxID reported for the same
                    // parent.
                    field.ID = Convert.ToInt32(medicalRecordFieldBLL.GetMedicalRecordFieldMax(field.ParentID).Rows[0]["MaxID"]);
                }
                else
                {
                    medicalRecordFieldBLL.Update(field);
                }
                // Image index 1 normally and 0 when selected.
                TreeNodeNew = new TreeNode(field.Name, 1, 0);
                TreeNodeNew.Name = "C_" + field.ID;
                TreeNodeNew.ToolTipText = field.Content;
                TreeNodeNew.Tag = field.ID.ToString();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label { Location = new Point(20, 20), AutoSize = true, Text = "所属目录" };
            this.lblParent = new Label { Location = new Point(80, 20), Size = new Size(260, 15), Name = "lblParent" };
            this.label2 = new Label { Location = new Point(20, 50), AutoSize = true, Text = "名称" };
            this.txtName = new TextBox { Location = new Point(80, 46), Size = new Size(260, 21), MaxLength = 50, Name = "txtName" };
            this.label3 = new Label { Location = new Point(20, 80), AutoSize = true, Text = "内容" };
            this.txtContent = new TextBox { Location = new Point(80, 76), Size = new Size(260, 120), Multiline = true, ScrollBars = ScrollBars.Vertical, Name = "txtContent" };
            this.btnOK = new Button { Location = new Point(184, 210), Size = new Size(75, 28), Text = "确定", Name = "btnOK" };
            this.btnCancel = new Button { Location = new Point(265, 210), Size = new Size(75, 28), Text = "取消", Name = "btnCancel", DialogResult = DialogResult.Cancel };
            this.err = new ErrorProvider { ContainerControl = this };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.Controls.AddRange(new Control[] { label1, lblParent, label2, txtName, label3, txtContent, btnOK, btnCancel });
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(370, 255);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmCreateFields";
            this.Text = "新建病历参数";
        }
    }
}
