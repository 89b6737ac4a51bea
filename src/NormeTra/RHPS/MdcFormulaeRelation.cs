using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NormeTra.RHPS.Facade;

namespace NormeTra.RHPS
{
    /// <summary>
    /// 中医方剂关联：把方剂明细中的药名关联到药房的中药（RelationID 为药房中药ID）。
    /// 可按名称自动关联（Completed 报告进度百分比），或按拼音码选药手工关联，或清除全部关联。
    /// </summary>
    public class MdcFormulaeRelation : Form
    {
        public delegate void CompleteHandler(int percent);
        public event CompleteHandler Completed;

        private MdcFormulaeRelationFCD mdcFormulaeRelationFCD = new MdcFormulaeRelationFCD();

        private RadioButton rdoNoRelation;
        private RadioButton rdoRelation;
        private DataGridView dgvDetail;
        private Label label1;
        private TextBox txtChsCode;
        private ComboBox cboRoom;
        private Button btnLink;
        private Button btnAuto;
        private Button btnClear;
        private Button btnClose;

        public MdcFormulaeRelation()
        {
            InitializeComponent();
            cboRoom.DisplayMember = "Name";
            cboRoom.ValueMember = "ID";
            RefreshGrid();
        }

        private void RefreshGrid()
        {
            dgvDetail.DataSource = rdoNoRelation.Checked ? mdcFormulaeRelationFCD.GetFormulaeMdcNoRelation() : mdcFormulaeRelationFCD.GetFormulaeMdcRelation();
        }

        private void OnCompleted(int percent)
        {
            if (Completed != null) Completed(percent);
        }

        private void rdoRelation_CheckedChanged(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            cboRoom.DataSource = mdcFormulaeRelationFCD.GetMdcChsRoomByChsCode(txtChsCode.Text.Trim().ToUpper());
            cboRoom.DroppedDown = cboRoom.Items.Count > 1;
        }

        private void btnLink_Click(object sender, EventArgs e)
        {
            if (dgvDetail.CurrentRow == null || cboRoom.SelectedValue == null) return;
            mdcFormulaeRelationFCD.Update(cboRoom.SelectedValue.ToString(), dgvDetail.CurrentRow.Cells["colName"].Value.ToString());
            RefreshGrid();
        }

        /// <summary>
        /// 未关联的药名在药房中有同名中药的，自动关联
        /// </summary>
        private void btnAuto_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = mdcFormulaeRelationFCD.GetFormulaeMdcNoRelation();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string name = dt.Rows[i]["Name"].ToString();
                    DataTable room = mdcFormulaeRelationFCD.GetMdcChsRoomByName(name);
                    if (room.Rows.Count > 0)
                    {
                        mdcFormulaeRelationFCD.Update(room.Rows[0]["ID"].ToString(), name);
                    }
                    OnCompleted((i + 1) * 100 / dt.Rows.Count);
                }
                RefreshGrid();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("清除全部方剂药品的关联？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
            mdcFormulaeRelationFCD.UpdateClearRelationID();
            RefreshGrid();
        }

        private void InitializeComponent()
        {
            this.rdoNoRelation = new RadioButton { Location = new Point(12, 10), AutoSize = true, Text = "未关联", Checked = true, Name = "rdoNoRelation" };
            this.rdoRelation = new RadioButton { Location = new Point(90, 10), AutoSize = true, Text = "已关联", Name = "rdoRelation" };
            this.dgvDetail = new DataGridView { Location = new Point(12, 35), Size = new Size(360, 330), Name = "dgvDetail", ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, MultiSelect = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoGenerateColumns = false };
            this.dgvDetail.Columns.Add(new DataGridViewTextBoxColumn { Name = "colName", DataPropertyName = "Name", HeaderText = "药名", Width = 120 });
            this.dgvDetail.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Unit", HeaderText = "单位", Width = 60 });
            this.dgvDetail.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "RelationID", HeaderText = "药房中药ID", Width = 150 });
            this.label1 = new Label { Location = new Point(385, 38), AutoSize = true, Text = "拼音码（回车查找）" };
            this.txtChsCode = new TextBox { Location = new Point(385, 58), Size = new Size(170, 21), Name = "txtChsCode" };
            this.cboRoom = new ComboBox { Location = new Point(385, 88), Size = new Size(170, 20), DropDownStyle = ComboBoxStyle.DropDownList, Name = "cboRoom" };
            this.btnLink = new Button { Location = new Point(385, 118), Size = new Size(170, 28), Text = "关联选中的药名", Name = "btnLink" };
            this.btnAuto = new Button { Location = new Point(385, 180), Size = new Size(170, 28), Text = "按名称自动关联", Name = "btnAuto" };
            this.btnClear = new Button { Location = new Point(385, 215), Size = new Size(170, 28), Text = "清除全部关联", Name = "btnClear" };
            this.btnClose = new Button { Location = new Point(480, 337), Size = new Size(75, 28), Text = "关闭", Name = "btnClose", DialogResult = DialogResult.Cancel };
            this.rdoRelation.CheckedChanged += new EventHandler(this.rdoRelation_CheckedChanged);
            this.txtChsCode.KeyDown += new KeyEventHandler(this.txtChsCode_KeyDown);
            this.btnLink.Click += new EventHandler(this.btnLink_Click);
            this.btnAuto.Click += new EventHandler(this.btnAuto_Click);
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            this.Controls.AddRange(new Control[] { rdoNoRelation, rdoRelation, dgvDetail, label1, txtChsCode, cboRoom, btnLink, btnAuto, btnClear, btnClose });
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(570, 380);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "MdcFormulaeRelation";
            this.Text = "中医方剂关联";
        }
    }
}
