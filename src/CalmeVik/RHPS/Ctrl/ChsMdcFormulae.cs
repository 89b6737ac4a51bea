/*
 * Loads one herbal formula and its ingredients into a panel, switches that panel between a
 * read-only view and an edit form, and writes the result back. OpenFormulae takes a tree node,
 * works out the directory ID and formula ID, and either clears the form or loads it through
 * ShowFormulae. Three hidden labels hold the state that every step shares: txtNo holds the formula
 * ID (0 for a new one), lblDirID holds the directory ID, and lblName holds the name as it was
 * loaded. Save writes the header and rebuilds all ingredient rows from the thirty row controls. It
 * then raises SaveOver with a new tree node for the saved entry.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.RHPS.Common;

namespace CalmeVik.RHPS.Ctrl
{
    public partial class ChsMdcFormulae : UserControl
    {
        /// <summary>
        /// 当前模式
        /// </summary>
        public ModeState State;

        #region 构造造方法

        /// <summary>
        /// Starts in view mode, so every field is read-only until ModeEdit is called.
        /// </summary>
        public ChsMdcFormulae()
        {
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            ModeView();
        }

        #endregion

        #region 事件

        /// <summary>
        /// 保存完成
        /// </summary>
        public event SaveOverHandler SaveOver;
        /// <summary>
        /// Receives a new node whose Name is "FJ_" plus the ID and whose Tag is the ID, in the same
        /// form that OpenFormulae reads back.
        /// </summary>
        public delegate void SaveOverHandler(TreeNode curNode);

        #endregion


        #region 打开方剂

        /// <summary>
        /// 打开方剂
        /// </summary>
        public void OpenFormulae(TreeNode node)
        {
            //判断是否是目录
            string tag = node.Tag as string;
            // A node with no parent leaves the directory combo and lblDirID as they were.
            if (node.Parent != null)
            {
                // Under the "HS" parent the user picks the directory from the "DR" entries in the
                // combo, and every other node takes its directory from the tree.
                if (node.Parent.Name == "HS")//如果是新方剂
                {
                    cboChsFormulae.Enabled = true;
                    CalmeVik.RHPS.BLL.DirChsFormulaeBLL d = new BLL.DirChsFormulaeBLL();
                    cboChsFormulae.DataSource = d.GetDirChsFormulaeByType("DR");
                    cboChsFormulae.DisplayMember = "Name";
                    cboChsFormulae.ValueMember = "ID";
                    cboChsFormulae.Text = "";
                    // Set after the data binding, so the directory ID stays 0 until the user picks
                    // an entry and SelectedIndexChanged writes the chosen ID.
                    lblDirID.Text = "0";
                }
                else
                {
                    cboChsFormulae.Enabled = false;
                    // A non-empty Tag marks a formula node, whose directory is its parent; an
                    // empty Tag means the node is itself the directory.
                    if (!string.IsNullOrEmpty(tag))
                    {
                        lblDirID.Text = node.Parent.Name;
                        cboChsFormulae.Text = node.Parent.Text;
                    }
                    else
                    {
                        lblDirID.Text = node.Name;
                        cboChsFormulae.Text = node.Text;
                    }
                }
            }

            int formulaeID = 0;
            if (!string.IsNullOrEmpty(tag))
            {
                // int.Parse throws if the Tag is not a whole number.
                formulaeID = int.Parse(tag);
            }
            // The ID is kept as the label text, and Save, Cancel and the tree node all read it
            // back from here.
            txtNo.Text = formulaeID.ToString();
            if (formulaeID == 0)
            {
                // ID 0 means a new formula, so the form is emptied and nothing is loaded.
                ClearText();
                return;
            }
            CalmeVik.RHPS.BLL.ChsFormulaeBLL bll = new BLL.ChsFormulaeBLL();
            DataTable tbl = bll.GetChsFormulaeByID(formulaeID);
            ShowFormulae(tbl);
        }

        /// <summary>
        /// 显示方剂
        /// </summary>
        /// <param name="tbl"></param>
        private void ShowFormulae(DataTable tbl)
        {
            CalmeVik.RHPS.BLL.ChsFormulaeDetailBLL bll = new BLL.ChsFormulaeDetailBLL();
            if (tbl.Rows.Count > 0)
            {
                DataRow row = tbl.Rows[0];
                // lblName keeps the loaded name so that txtName_Validating checks for duplicates
                // only when the name has been changed.
                lblName.Text = txtName.Text = row["Name"].ToString();
                txtFunction.Text = row["Function"].ToString();
                txtChsCode.Text = row["ChsCode"].ToString();
                txtMainFunction.Text = row["MainFunction"].ToString();
                txtMemo.Text = row["Remark"].ToString();

                DataTable d = bll.GetChsFormulaeDetailByFormulaeID(int.Parse(row["ID"].ToString()));
                foreach (Control ctrl in this.Controls)
                {
                    MdcChsPrescriptionRow cr = ctrl as MdcChsPrescriptionRow;
                    if (cr != null) { cr.ClearText(); }
                }
                // i runs from 1 so that it matches the control names; ingredient row 1 fills
                // mdcChsPrescriptionRow1, and any detail row past 30 finds no control and is
                // skipped.
                for (int i = 1; i < d.Rows.Count + 1; i++)
                {
                    string strControl = "mdcChsPrescriptionRow" + i.ToString();
                    // The true argument makes Find search nested controls as well as direct
                    // children.
                    Control[] c = this.Controls.Find(strControl, true);
                    if (c.Length > 0)
                    {
                        MdcChsPrescriptionRow c1 = c[0] as MdcChsPrescriptionRow;
                        DataRow r = d.Rows[i - 1];
                        c1.ID = r["ID"].ToString();
                        c1.NameMdc = r["Name"].ToString();
                        c1.Count = r["Count"].ToString();
                        c1.Unit = r["Unit"].ToString();
                        c1.UseWay = r["UseWay"].ToString();
                        c1.RelationID = r["RelationID"].ToString();
                    }
                }

            }
        }

        /// <summary>
        /// 保存方剂
        /// </summary>
        private void Save()
        {
            CalmeVik.RHPS.BLL.ChsFormulaeBLL bll = new BLL.ChsFormulaeBLL();
            CalmeVik.RHPS.BLL.ChsFormulaeDetailBLL bllDetail = new BLL.ChsFormulaeDetailBLL();
            CalmeVik.RHPS.Model.ChsFormulae mdl = new Model.ChsFormulae();
            mdl.ParentID = int.Parse(lblDirID.Text);
            mdl.ID = int.Parse(txtNo.Text);
            mdl.Name = txtName.Text;
            mdl.ChsCode = txtChsCode.Text;
            mdl.Function = txtFunction.Text;
            mdl.MainFunction = txtMainFunction.Text;
            mdl.Remark = txtMemo.Text;
            for (int i = 1; i < 31; i++)
            {
                Control[] pc = this.Controls.Find("mdcChsPrescriptionRow" + i.ToString(), true);
                MdcChsPrescriptionRow pr = pc.Length > 0 ? pc[0] as MdcChsPrescriptionRow : null;
                if (pr != null && !string.IsNullOrEmpty(pr.ID))
                {
                    float.Parse(pr.Count);
                }
            }
            // A positive ID updates the existing header and deletes all of its ingredient rows,
            // which the loop below then inserts again from the form.
            if (mdl.ID > 0)
            {
                bll.Update(mdl);
                bllDetail.Delete(mdl.ID);
            }
            else
            {
                bll.Insert(mdl);
                // The new ID is found again by directory and name, which depends on the name being
                // unique in its directory, as txtName_Validating enforces.
                DataTable tbl = bll.GetChsFormulaeByName(int.Parse(lblDirID.Text), mdl.Name);
                if (tbl.Rows.Count > 0)
                {
                    // Writing the new ID back means the ingredient rows and the SaveOver node use
                    // it, and a second save becomes an update.
                    txtNo.Text = tbl.Rows[0]["ID"].ToString();
                }
            }
            int num = 1;
            // Covers exactly rows 1 to 30, the row controls created in the designer.
            for (int i = 1; i < 31; i++)
            {
                string strControl = "mdcChsPrescriptionRow" + i.ToString();
                Control[] c = this.Controls.Find(strControl, true);
                if (c.Length > 0)
                {
                    MdcChsPrescriptionRow c1 = c[0] as MdcChsPrescriptionRow;

                    CalmeVik.RHPS.Model.ChsFormulaeDetail mdlDetail = new Model.ChsFormulaeDetail();
                    // Rows with an empty ID are skipped, and num numbers the saved rows without
                    // gaps; if rows 1 and 3 are filled, they are stored with detail IDs 1 and 2.
                    if (!string.IsNullOrEmpty(c1.ID))
                    {
                        mdlDetail.ID = num;
                        mdlDetail.RelationID = c1.RelationID;
                        mdlDetail.FormulaeID = int.Parse(txtNo.Text);
                        mdlDetail.Name = c1.NameMdc;
                        // Every Count was already parsed above, before the header or any row was
                        // written.
                        mdlDetail.Count = float.Parse(c1.Count);
                        mdlDetail.Unit = c1.Unit;
                        mdlDetail.UseWay = c1.UseWay;
                        bllDetail.Insert(mdlDetail);
                        num++;
                    }
                }
            }
            // The node is built only when a handler is attached.
            if (this.SaveOver != null)
            {
                //更新树节点
                TreeNode Node = new TreeNode(txtName.Text, 1, 0);
                // Image index 1 and selected image index 0 are passed to the TreeNode constructor
                // above.
                Node.Name = "FJ_" + txtNo.Text;
                Node.Tag = txtNo.Text;
                this.SaveOver(Node);
            }
        }

        public void ClearText()
        {
            // "0" marks the form as a new formula for Save and btnCancel_Click.
            txtNo.Text = "0";
            lblName.Text = "";
            txtName.Text = "";
            txtChsCode.Text = "";
            txtFunction.Text = "";
            txtMainFunction.Text = "";
            txtMemo.Text = "";
            foreach (Control ctrl in this.Controls)
            {
                // The full type name, for example "CalmeVik.RHPS.Ctrl.MdcChsPrescriptionRow",
                // contains the class name after the namespace, so the index is above 0; only
                // direct children are checked, and all thirty rows are direct children.
                if (ctrl.GetType().ToString().IndexOf("MdcChsPrescriptionRow") > 0)
                {
                    MdcChsPrescriptionRow row = ctrl as MdcChsPrescriptionRow;
                    row.ClearText();
                }
            }
        }

        /// <summary>
        ///  查看模式
        /// </summary>
        public void ModeView()
        {
            // In view mode the text boxes take the panel's background and lose their borders, so
            // they read as plain labels.
            this.State = CalmeVik.RHPS.Common.ModeState.View;
            btnCancel.Visible = false;
            btnSave.Visible = false;
            cboChsFormulae.Enabled = false;
            txtName.ReadOnly = true;
            txtChsCode.ReadOnly = true;
            txtFunction.ReadOnly = true;
            txtMainFunction.ReadOnly = true;
            txtMemo.ReadOnly = true;

            txtName.BackColor = this.BackColor;
            txtChsCode.BackColor = this.BackColor;
            txtFunction.BackColor = this.BackColor;
            txtMainFunction.BackColor = this.BackColor;
            txtMemo.BackColor = this.BackColor;

            txtName.BorderStyle = BorderStyle.None;
            txtChsCode.BorderStyle = BorderStyle.None;
            txtFunction.BorderStyle = BorderStyle.None;
            txtMainFunction.BorderStyle = BorderStyle.None;
            txtMemo.BorderStyle = BorderStyle.None;
            // Each ingredient row is switched to view mode as well.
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
        /// 修改模式
        /// </summary>
        public void ModeEdit()
        {
            // The directory combo is not enabled here; only OpenFormulae enables it, for nodes
            // under "HS".
            this.State = CalmeVik.RHPS.Common.ModeState.Edit;
            btnCancel.Visible = true;
            btnSave.Visible = true;
            txtName.ReadOnly = false;
            txtChsCode.ReadOnly = false;
            txtFunction.ReadOnly = false;
            txtMainFunction.ReadOnly = false;
            txtMemo.ReadOnly = false;

            txtName.BackColor = System.Drawing.Color.White;
            txtChsCode.BackColor = System.Drawing.Color.White;
            txtFunction.BackColor = System.Drawing.Color.White;
            txtMainFunction.BackColor = System.Drawing.Color.White;
            txtMemo.BackColor = System.Drawing.Color.White;

            txtName.BorderStyle = BorderStyle.FixedSingle;
            txtChsCode.BorderStyle = BorderStyle.FixedSingle;
            txtFunction.BorderStyle = BorderStyle.FixedSingle;
            txtMainFunction.BorderStyle = BorderStyle.FixedSingle;
            txtMemo.BorderStyle = BorderStyle.FixedSingle;
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl.GetType().ToString().IndexOf("MdcChsPrescriptionRow") > 0)
                {
                    MdcChsPrescriptionRow row = ctrl as MdcChsPrescriptionRow;
                    row.ModeEdit();
                }
            }
        }

        #endregion

        #region 事件

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The panel returns to view mode only after Save has finished, and an exception in
            // Save leaves it in edit mode.
            Save();
            ModeView();
        }

        private void cboChsFormulae_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is null when no item is selected.
            if (cboChsFormulae.SelectedValue != null)
            {
                lblDirID.Text = cboChsFormulae.SelectedValue.ToString();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // An existing formula is reloaded from the database, which throws away the edits; a
            // new one (ID 0) keeps the typed text but becomes read-only.
            int id = int.Parse(txtNo.Text);
            if (id > 0)
            {
                CalmeVik.RHPS.BLL.ChsFormulaeBLL bll = new BLL.ChsFormulaeBLL();
                DataTable tbl = bll.GetChsFormulaeByID(id);
                ShowFormulae(tbl);
            }
            ModeView();
        }

        private void txtName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Any earlier duplicate-name error is cleared first, so the error icon reflects only
            // this check.
            err.Clear();
            // The duplicate lookup runs only in edit mode, and only when the name differs from the
            // one that was loaded.
            if (txtName.Text != lblName.Text)
            {
                if (this.State == ModeState.View) { return; }
                CalmeVik.RHPS.BLL.ChsFormulaeBLL bll = new BLL.ChsFormulaeBLL();
                DataTable tbl = bll.GetChsFormulaeByName(int.Parse(lblDirID.Text), txtName.Text);
                if (tbl.Rows.Count > 0)
                {
                    err.SetError(txtName, "当前目录下已存在该名称！");
                    // Cancelling keeps focus in the name box until the name is unique in the
                    // current directory.
                    e.Cancel = true;
                }
            }
            if (txtName.Text.Length > 0 && txtChsCode.Text.Length < 1)
            {
                txtChsCode.Text = Tool.ToChsCode(txtName.Text);
            }
        }
        #endregion
    }
}
