/*
 * Dialog that creates or renames a directory in one of two directory tables, chosen by isMdc. The
 * first constructor records the parent ID for a new directory, and the second loads an existing
 * directory by ID. On OK the name is trimmed and checked for being blank and for a same-named
 * sibling, then saved. For a new directory, its ID is read back by name. TreeNodeNew is then built
 * for the caller. Lookup and save go through three virtual methods, so a subclass can point the
 * same dialog at other tables.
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
    /// 新建或修改处方库目录（西药处方库 DirFormulae）、中医方剂目录（DirChsFormulae）。
    /// 确定后 TreeNodeNew 为新目录节点（Name 为目录ID）或改名后的节点。
    /// </summary>
    public class frmCreateChsDir : Form
    {
        private DirFormulaeBLL dirFormulaeBLL = new DirFormulaeBLL();
        private DirChsFormulaeBLL dirChsFormulaeBLL = new DirChsFormulaeBLL();

        /// <summary>
        /// Set only on a successful OK; stays null after cancel or an exception.
        /// </summary>
        public TreeNode TreeNodeNew = null;

        /// <summary>true：处方库（病历库）目录；false：中医方剂（病历参数）目录</summary>
        protected bool isMdc;
        private int dirID = 0;      //0 为新建
        private int parentID = 0;   //根目录（FJ）为 0
        /// <summary>
        /// Kept from the loaded row and written back unchanged, so a rename does not clear it;
        /// empty for new directories.
        /// </summary>
        private string description = "";

        private Label label1;
        private Label lblParent;
        private Label label2;
        private TextBox txtName;
        private Button btnOK;
        private Button btnCancel;
        private ErrorProvider err;

        /// <summary>
        /// 在 parentNode 下新建目录
        /// </summary>
        public frmCreateChsDir(TreeNode parentNode, bool isMdc)
        {
            InitializeComponent();
            this.isMdc = isMdc;
            this.lblParent.Text = parentNode.Text;
            // A parent node named "FJ" maps to ParentID 0; any other name must parse as an
            // integer, or int.Parse throws.
            this.parentID = parentNode.Name == "FJ" ? 0 : int.Parse(parentNode.Name);
        }

        /// <summary>
        /// 修改目录名称
        /// </summary>
        public frmCreateChsDir(string id, string parentText, bool isMdc)
        {
            InitializeComponent();
            this.isMdc = isMdc;
            this.Text = "修改目录";
            this.lblParent.Text = parentText;
            DataTable dt = GetDirByID(id);
            // If the ID is not found, dirID stays 0, so OK will insert a new directory rather than
            // update.
            if (dt.Rows.Count > 0)
            {
                this.dirID = Convert.ToInt32(dt.Rows[0]["ID"]);
                this.parentID = Convert.ToInt32(dt.Rows[0]["ParentID"]);
                this.description = dt.Rows[0]["Description"].ToString();
                this.txtName.Text = dt.Rows[0]["Name"].ToString();
            }
        }

        protected virtual DataTable GetDirByID(string id)
        {
            return isMdc ? dirFormulaeBLL.GetDirFormulaeByID(id) : dirChsFormulaeBLL.GetDirChsFormulaeByID(id);
        }

        protected virtual DataTable GetDirByName(string name, int parentID)
        {
            return isMdc ? dirFormulaeBLL.GetDirFormulaeByName(name, parentID) : dirChsFormulaeBLL.GetDirChsFormulaeByName(name, parentID);
        }

        /// <summary>
        /// 保存目录：id 为 0 时新增，否则修改
        /// </summary>
        protected virtual int SaveDir(int id, string name, int parentID, string description)
        {
            // Both tables are saved from this one model object; the result of Insert or Update is
            // returned but ignored by the caller.
            DirChsFormulae dir = new DirChsFormulae { ID = id, Name = name, ParentID = parentID, Type = "DR", Description = description };
            if (isMdc)
                return id == 0 ? dirFormulaeBLL.Insert(dir) : dirFormulaeBLL.Update(dir);
            return id == 0 ? dirChsFormulaeBLL.Insert(dir) : dirChsFormulaeBLL.Update(dir);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                err.Clear();
                string name = txtName.Text.Trim();
                if (name == "")
                {
                    err.SetError(txtName, "目录名称不能为空！");
                    return;
                }
                DataTable dt = GetDirByName(name, parentID);
                // A match on the directory's own ID passes, so saving a rename with an unchanged
                // name works. For example, while editing ID 7, finding ID 7 continues, but finding
                // ID 9 stops.
                if (dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0]["ID"]) != dirID)
                {
                    err.SetError(txtName, "该目录下已有同名目录！");
                    return;
                }
                SaveDir(dirID, name, parentID, description);
                if (dirID == 0)
                {
                    // The new ID is not taken from Insert; it is looked up again by name and
                    // parent, using the first row returned.
                    dirID = Convert.ToInt32(GetDirByName(name, parentID).Rows[0]["ID"]);
                }
                // Image index 2 is used for both the normal and the selected image.
                TreeNodeNew = new TreeNode(name, 2, 2);
                TreeNodeNew.Name = dirID.ToString();
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label { Location = new Point(20, 20), AutoSize = true, Text = "上级目录" };
            this.lblParent = new Label { Location = new Point(90, 20), Size = new Size(200, 15), Name = "lblParent" };
            this.label2 = new Label { Location = new Point(20, 52), AutoSize = true, Text = "目录名称" };
            this.txtName = new TextBox { Location = new Point(90, 48), Size = new Size(190, 21), MaxLength = 30, Name = "txtName" };
            this.btnOK = new Button { Location = new Point(124, 88), Size = new Size(75, 28), Text = "确定", Name = "btnOK" };
            this.btnCancel = new Button { Location = new Point(205, 88), Size = new Size(75, 28), Text = "取消", Name = "btnCancel", DialogResult = DialogResult.Cancel };
            this.err = new ErrorProvider { ContainerControl = this };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.Controls.AddRange(new Control[] { label1, lblParent, label2, txtName, btnOK, btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(310, 130);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmCreateChsDir";
            this.Text = "新建目录";
        }
    }
}
