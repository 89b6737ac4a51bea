/*
 * Shows and edits one herbal formula: its name, code, function text, remark, up to 36
 * MdcChsPrescriptionRow herb rows and a grid of add/subtract variations. OpenFormulae takes a
 * directory-tree node, sets the parent directory and formula ID, and either clears the form or
 * loads it through ShowFormulae, which also refreshes the variation grid. State between calls
 * lives in controls: txtNo holds the formula ID ("0" for new), lblDirID the parent directory ID,
 * and lblName the name as loaded for the duplicate-name check. ModeView and ModeEdit switch every
 * field and row between read-only and editable. Save writes the formula, rewrites its detail rows
 * and raises SaveOver with a tree node for the caller.
 */
#region 命名空间

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.BLL;
using System.Drawing;
#endregion

namespace NormeTra.RHPS.Ctrl
{
    /// <summary>
    /// 中药方剂编辑控件
    /// </summary>
    public partial class ChsMdcFormulae : UserControl
    {
        #region 公共属性
        /// <summary>
        /// 控制状态（Edit,View,Modify）
        /// </summary>
        public ModeState State = ModeState.View;
        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public ChsMdcFormulae()
        {
            InitializeComponent();
            // Double buffering, with all painting done in WM_PAINT, cuts flicker when the many row
            // controls redraw.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }
        #endregion

        #region 公共方法
        public int GetWidth()
        {
            // The right edge of txtMainFunction, plus a margin equal to the cancel button's
            // height.
            return this.txtMainFunction.Width + this.txtMainFunction.Left + this.btnCancel.Height;
        }

        public int GetHeight()
        {
            // A "UserVersion" setting of exactly two characters, or "ChuFang_JiaJian", makes the
            // height reach the bottom of the variation grid. Any other value also hides the add
            // button and stops the height 20 pixels below the remark box, so this call has a side
            // effect.
            string userVersion = SysDispositionBLL.GetSysDispositionItem("UserVersion");
            if (userVersion.Length == 2 || userVersion == "ChuFang_JiaJian")
            {
                return this.dgvAddMdcView.Top + this.dgvAddMdcView.Height + this.btnCancel.Height;
            }
            else
            {
                this.btnAddMdc.Visible = false;
                return this.txtMemo.Top + this.txtMemo.Height + 20;
            }
        }

        /// <summary>
        /// 由目录树节点打开方剂
        /// </summary>
        /// <param name="node"></param>
        public void OpenFormulae(TreeNode node)
        {
            // The tag holds the formula ID for a formula node and is empty for a directory node.
            string tag = node.Tag as string;
            if (node.Parent != null)
            {
                // Under the node named "HS" the directory is picked from the combo, which is
                // loaded with the "DR" directories and no selection, so lblDirID stays "0" until
                // SelectedIndexChanged sets it.
                if (node.Parent.Name == "HS")
                {
                    this.cboChsFormulae.Enabled = true;
                    DirChsFormulaeBLL bll = new DirChsFormulaeBLL();
                    this.cboChsFormulae.DataSource = bll.GetDirChsFormulaeByType("DR");
                    this.cboChsFormulae.DisplayMember = "Name";
                    this.cboChsFormulae.ValueMember = "ID";
                    this.cboChsFormulae.Text = "";
                    this.lblDirID.Text = "0";
                }
                else
                {
                    this.cboChsFormulae.Enabled = false;
                    // For a formula node the parent is its directory, while a directory node is
                    // its own directory; for example, a node tagged "12" under a parent named "5"
                    // gives lblDirID "5" and then loads formula 12.
                    if (!string.IsNullOrEmpty(tag))
                    {
                        this.lblDirID.Text = node.Parent.Name;
                        this.cboChsFormulae.Text = node.Parent.Text;
                    }
                    else
                    {
                        this.lblDirID.Text = node.Name;
                        this.cboChsFormulae.Text = node.Text;
                    }
                }
            }

            // A root node skips the block above, leaving the directory and combo as they were.
            int formulaeID = 0;
            if (!string.IsNullOrEmpty(tag))
            {
                formulaeID = int.Parse(tag);
            }
            this.txtNo.Text = formulaeID.ToString();
            // An empty tag gives ID 0 and an empty form ready for a new formula.
            if (formulaeID == 0)
            {
                ClearText();
            }
            else
            {
                ChsFormulaeBLL bll = new ChsFormulaeBLL();
                ShowFormulae(bll.GetChsFormulaeByID(formulaeID));
            }
        }

        private void ShowFormulae(DataTable tbl)
        {
            ChsFormulaeDetailBLL detail_bll = new ChsFormulaeDetailBLL();

            // An ID with no matching row leaves the display unchanged.
            if (tbl.Rows.Count > 0)
            {
                DataRow row = tbl.Rows[0];
                this.lblName.Text = this.txtName.Text = row["Name"].ToString();
                this.txtFunction.Text = row["Function"].ToString();
                this.txtChsCode.Text = row["ChsCode"].ToString();
                this.txtMainFunction.Text = row["MainFunction"].ToString();
                this.txtMemo.Text = row["Remark"].ToString();
                DataTable tblDetail = detail_bll.GetChsFormulaeDetailByFormulaeID(int.Parse(row["ID"].ToString()));

                // Row controls are named 1 to 36, and Controls.Find with child search finds them
                // even inside nested containers. Detail row i fills control i, controls past the
                // detail count are cleared, and details past the 36th are not shown.
                for (int i = 1; i < 37; i++)
                {
                    string FoucContrlName = "mdcChsPrescriptionRow" + (i).ToString();

                    Control[] ArrTxt = Controls.Find(FoucContrlName, true);
                    if (ArrTxt.Length > 0)
                    {
                        MdcChsPrescriptionRow txt = ArrTxt[0] as MdcChsPrescriptionRow;
                        if (i > tblDetail.Rows.Count)
                        {
                            txt.ClearText();
                            continue;
                        }
                        DataRow rowDetail = tblDetail.Rows[i - 1];
                        txt.ID = rowDetail["ID"].ToString();
                        txt.NameMdc = rowDetail["Name"].ToString();
                        txt.Count = rowDetail["Count"].ToString();
                        txt.Unit = rowDetail["Unit"].ToString();
                        txt.UseWay = rowDetail["UseWay"].ToString();
                        txt.RelationID = rowDetail["RelationID"].ToString();
                    }
                }
                // The variation grid is read for the txtNo ID, so txtNo must already hold this
                // formula's ID, which OpenFormulae sets before calling here.
                ShowAddMdcView();
            }
        }

        /// <summary>
        /// 保存按钮
        /// </summary>
        private void Save()
        {
            ChsFormulaeBLL bll = new ChsFormulaeBLL();
            ChsFormulaeDetailBLL detail_bll = new ChsFormulaeDetailBLL();

            NormeTra.RHPS.Model.ChsFormulae model = new NormeTra.RHPS.Model.ChsFormulae();
            // Both controls must hold integers; a txtNo of 0 selects the insert branch.
            model.ParentID = int.Parse(this.lblDirID.Text);
            model.ID = int.Parse(this.txtNo.Text.ToString());
            model.Name = this.txtName.Text;
            model.ChsCode = this.txtChsCode.Text;
            model.Function = this.txtFunction.Text;
            model.MainFunction = this.txtMainFunction.Text;
            model.Remark = this.txtMemo.Text;
            if (model.ID > 0)
            {
                // Updating and then deleting all detail rows lets the loop below write the full
                // current set.
                bll.Update(model);
                detail_bll.Delete(model.ID);
            }
            else
            {
                // The new ID is found by reading the formula back by directory and name and is
                // written into txtNo, which the detail rows and the SaveOver node then use;
                // txtName_Validating checks that the name is unique in its directory.
                bll.Insert(model);
                DataTable tbl = bll.GetChsFormulaeByName(int.Parse(this.lblDirID.Text), model.Name);
                if (tbl.Rows.Count > 0)
                {
                    this.txtNo.Text = tbl.Rows[0]["ID"].ToString();
                }                
            }

            //在明细表中
            int detailID = 1;
            for (int i = 1; i < 37; i++)
            {
                string FoucContrlName = "mdcChsPrescriptionRow" + (i).ToString();

                Control[] ArrTxt = Controls.Find(FoucContrlName, true);
                if (ArrTxt.Length > 0)
                {
                    MdcChsPrescriptionRow row = ArrTxt[0] as MdcChsPrescriptionRow;
                   
                    ChsFormulaeDetail detail = new ChsFormulaeDetail();
                    // Rows with no ID, never filled with a herb, are skipped; detailID counts only
                    // written rows, so the IDs run 1, 2, 3 without gaps.
                    if (string.IsNullOrEmpty(row.ID)) continue;

                    detail.ID = detailID;
                    detail.RelationID = row.RelationID;
                    detail.FormulaeID = int.Parse(this.txtNo.Text);
                    detail.Name = row.NameMdc;
                    // A count that is not a number throws a FormatException here.
                    detail.Count = float.Parse(row.Count);
                    detail.Unit = row.Unit;
                    detail.UseWay = row.UseWay;
                    detail_bll.Insert(detail);
                    detailID++;
                }
            }


            // Subscribers get a node named "FJ_" plus the ID, with the ID as its tag, the same tag
            // form OpenFormulae reads; the image index is 1 and the selected image index is 0.
            if (this.SaveOver != null)
            {
                TreeNode node = new TreeNode(this.txtName.Text, 1, 0);
                node.Name = "FJ_" + this.txtNo.Text;
                node.Tag = this.txtNo.Text;
                this.SaveOver(node);
            }
        }
        #endregion

        #region 界面方法
        /// <summary>
        /// 清空数据
        /// </summary>
        public void ClearText()
        {
            // Resetting the ID to "0" makes the next Save insert.
            this.txtNo.Text = "0";
            this.txtName.Text = "";
            this.lblName.Text = "";
            this.dgvAddMdcView.Rows.Clear();
            this.txtChsCode.Text = "";
            this.txtFunction.Text = "";
            this.txtMainFunction.Text = "";
            this.txtMemo.Text = "";
            // Only direct children are visited here, unlike the recursive Controls.Find in
            // ShowFormulae and Save; the type-name test needs the text to appear after some prefix
            // (index above zero), as it does in a namespace-qualified name.
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl.GetType().ToString().IndexOf("MdcChsPrescriptionRow") > 0)
                {
                    MdcChsPrescriptionRow row = ctrl as MdcChsPrescriptionRow;
                    row.ClearText();
                }
            }
        }

        /// <summary>
        /// 设置查看状态
        /// </summary>
        public void ModeView()
        {
            // The combo is disabled here, and ModeEdit does not re-enable it, so its state while
            // editing comes from OpenFormulae.
            this.State = ModeState.View;
            this.btnCancel.Visible = false;
            this.btnSave.Visible = false;
            this.cboChsFormulae.Enabled = false;
            this.txtName.ReadOnly = true;
            this.txtChsCode.ReadOnly = true;
            this.txtFunction.ReadOnly = true;
            this.txtMainFunction.ReadOnly = true;
            this.txtMemo.ReadOnly = true;
            this.btnAddMdc.Enabled = false;
            this.dgvAddMdcView.Enabled = false;
            this.dgvAddMdcView.Columns["delete"].Visible = false;
            // In view mode the boxes take the control's background colour and lose their borders,
            // so they read like labels.
            this.txtName.BackColor = this.BackColor;
            this.txtChsCode.BackColor = this.BackColor;
            this.txtFunction.BackColor = this.BackColor;
            this.txtMainFunction.BackColor = this.BackColor;
            this.txtMemo.BackColor = this.BackColor;
            this.txtName.BorderStyle = BorderStyle.None;
            this.txtChsCode.BorderStyle = BorderStyle.None;
            this.txtFunction.BorderStyle = BorderStyle.None;
            this.txtMainFunction.BorderStyle = BorderStyle.None;
            this.txtMemo.BorderStyle = BorderStyle.None;

            foreach (Control ctrl in this.Controls)
            {
                if (ctrl.GetType().ToString().IndexOf("MdcChsPrescriptionRow") > 0)
                {
                    MdcChsPrescriptionRow row = ctrl as MdcChsPrescriptionRow;
                    row.ModeView();
                }
            }
        }

        /// <summary>
        /// 设置编辑状态
        /// </summary>
        public void ModeEdit()
        {
            this.State = ModeState.Edit;
            this.btnCancel.Visible = true;
            this.btnSave.Visible = true;
            this.txtName.ReadOnly = false;
            this.txtChsCode.ReadOnly = false;
            this.txtFunction.ReadOnly = false;
            this.txtMainFunction.ReadOnly = false;
            this.txtMemo.ReadOnly = false;
            this.btnAddMdc.Enabled = true;
            this.dgvAddMdcView.Enabled = true;
            // The delete column is shown only while editing.
            this.dgvAddMdcView.Columns["delete"].Visible = true;
            this.txtName.BackColor = Color.White;
            this.txtChsCode.BackColor = Color.White;
            this.txtFunction.BackColor = Color.White;
            this.txtMainFunction.BackColor = Color.White;
            this.txtMemo.BackColor = Color.White;
            this.txtName.BorderStyle = BorderStyle.FixedSingle;
            this.txtChsCode.BorderStyle = BorderStyle.FixedSingle;
            this.txtFunction.BorderStyle = BorderStyle.FixedSingle;
            this.txtMainFunction.BorderStyle = BorderStyle.FixedSingle;
            this.txtMemo.BorderStyle = BorderStyle.FixedSingle;

            foreach (Control ctrl in this.Controls)
            {
                if (ctrl.GetType().ToString().IndexOf("MdcChsPrescriptionRow") > 0)
                {
                    MdcChsPrescriptionRow row = ctrl as MdcChsPrescriptionRow;
                    row.ModeEdit();
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Save runs first, so view mode shows what was written; an exception from Save skips
            // ModeView and leaves the control editable.
            Save();
            ModeView();
        }

        private void cboChsFormulae_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is null while nothing is selected, for example right after rebinding,
            // and lblDirID then keeps its value.
            if (this.cboChsFormulae.SelectedValue != null)
            {
                this.lblDirID.Text = this.cboChsFormulae.SelectedValue.ToString();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // An existing formula is reloaded from the database to drop unsaved edits, while a new
            // one (ID 0) keeps its typed text and only leaves edit mode.
            int actID = int.Parse(this.txtNo.Text);
            if (actID > 0)
            {
                ChsFormulaeBLL bll = new ChsFormulaeBLL();
                ShowFormulae(bll.GetChsFormulaeByID(actID));
            }
            ModeView();
        }

        private void txtName_Validating(object sender, CancelEventArgs e)
        {
            this.err.Clear();
            // The duplicate check runs only when the name differs from the loaded one and the
            // control is editing; a clash cancels validation, so focus stays in the box.
            if (this.txtName.Text != this.lblName.Text)
            {
                if (this.State == ModeState.View) return;
                ChsFormulaeBLL bll = new ChsFormulaeBLL();
                if (bll.GetChsFormulaeByName(int.Parse(this.lblDirID.Text), this.txtName.Text).Rows.Count > 0)
                {
                    err.SetError(this.txtName, "当前目录下已存在该名称！");
                    e.Cancel = true;
                }
            }

            // A code is generated with Tool.ToChsCode only when the name has at least two
            // characters and the code box is empty, so a typed code is kept.
            if (this.txtName.Text.Length > 1 && this.txtChsCode.Text.Length<1)
            {
                this.txtChsCode.Text = Tool.ToChsCode(this.txtName.Text);
            }
        }

        private void btnAddMdc_Click(object sender, EventArgs e)
        {
            // A new formula is saved first because variations need its ID; if the ID is still "0"
            // afterwards, the user is told to save first.
            if (this.txtNo.Text == "0")
            {
                Save();
            }
            if (this.txtNo.Text == "0")
            {
                MessageBox.Show("请先保存处方后，再处方加减设置。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Part ID 0 opens the dialog for a new variation.
                AddPartChsMdcFormulae dlg = new AddPartChsMdcFormulae(0, int.Parse(this.txtNo.Text));
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ShowAddMdcView();
                }
            }
        }

        private void ShowAddMdcView()
        {
            //显示添加药物
            ChsFormulaePartBLL ActPart = new ChsFormulaePartBLL();
            ChsFormulaePartDetailBLL ActPartDetail = new ChsFormulaePartDetailBLL();
            DataTable data = ActPart.GetChsFormulaePartList(int.Parse(this.txtNo.Text));
            // Setting RowCount creates that many empty rows, which are then filled by index in the
            // order the parts are returned.
            this.dgvAddMdcView.RowCount = data.Rows.Count;
            int rowIndex = 0;
            foreach (DataRow row in data.Rows)
            {
                int partID = int.Parse(row["ID"].ToString());
                this.dgvAddMdcView.Rows[rowIndex].Cells["ID"].Value = row["ID"].ToString();
                this.dgvAddMdcView.Rows[rowIndex].Cells["Function"].Value = row["Function"].ToString();
                // The herb column shows the string that GetChsFormulaePartListString builds for
                // each part.
                this.dgvAddMdcView.Rows[rowIndex].Cells["MdcList"].Value = ActPartDetail.GetChsFormulaePartListString(partID);
                rowIndex++;
            }
        }

        private void dgvAddMdcView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells, whose index is -1, are ignored.
            if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
            {
                // Double-clicking the delete column removes the part from storage and from the
                // grid after confirmation; any other column opens the part for editing and reloads
                // the grid on OK.
                if (this.dgvAddMdcView.Columns[e.ColumnIndex].Name == "delete")
                {
                    DialogResult result = MessageBox.Show(string.Format("是否确定删除[{0}]？", this.dgvAddMdcView.Rows[e.RowIndex].Cells["function"].Value),
                        "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        ChsFormulaePartBLL bll = new ChsFormulaePartBLL();
                        bll.Delete(Convert.ToInt32(this.dgvAddMdcView.Rows[e.RowIndex].Cells["ID"].Value));
                        this.dgvAddMdcView.Rows.RemoveAt(e.RowIndex);
                    }
                }
                else
                {
                    int partID = Convert.ToInt32(this.dgvAddMdcView.Rows[e.RowIndex].Cells["ID"].Value);
                    AddPartChsMdcFormulae dlg = new AddPartChsMdcFormulae(partID, int.Parse(this.txtNo.Text));
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        ShowAddMdcView();
                    }
                }
            }
        }

        private void ChsMdcFormulae_Load(object sender, EventArgs e)
        {
            // The control always starts read-only, and a caller must call ModeEdit to allow
            // changes.
            ModeView();
        }
        #endregion

        #region 事件定义
        /// <summary>
        /// Raised by Save with the node for the saved formula.
        /// </summary>
        public delegate void SaveOverHandler(TreeNode curNode);

        public event SaveOverHandler SaveOver;
        #endregion
    }
}
