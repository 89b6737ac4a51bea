/*
 * Dialog for choosing how a drug is used. The constructor preloads the text box with the current
 * usage and the unit label, then fills the list from the usage dictionary. Double-clicking a list
 * entry copies it into the text box, and OK copies the text box into UseWayResult. Cancel leaves
 * UseWayResult as its initial empty string.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;

namespace NormeTra.RHPS.Windows.BaseInter
{
    /// <summary>
    /// 选择药品用法：从用法字典中双击选取，或直接录入
    /// </summary>
    public class UseWayFrm : Form
    {
        private ListBox lstUseWay;
        private TextBox txtUseWay;
        private Label lblUnit;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// 选定的用法
        /// </summary>
        public string UseWayResult = "";

        public UseWayFrm(string useWay, string unit)
        {
            InitializeComponent();
            txtUseWay.Text = useWay;
            lblUnit.Text = "单位：" + unit;
            BaseInfoBLL baseInfoBLL = new BaseInfoBLL();
            // Each row returned for these keys adds its Name column as one list entry, in the
            // order the rows come back.
            foreach (DataRow row in baseInfoBLL.GetBaseInfos('X', "YF").Rows)
            {
                lstUseWay.Items.Add(row["Name"].ToString());
            }
        }

        private void lstUseWay_DoubleClick(object sender, EventArgs e)
        {
            if (lstUseWay.SelectedItem != null)
            {
                txtUseWay.Text = lstUseWay.SelectedItem.ToString();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Whatever the text box holds is returned, whether picked or typed, and empty text is
            // accepted.
            UseWayResult = txtUseWay.Text;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lstUseWay = new ListBox();
            this.txtUseWay = new TextBox();
            this.lblUnit = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.txtUseWay.Location = new System.Drawing.Point(12, 12);
            this.txtUseWay.Size = new System.Drawing.Size(260, 21);
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(12, 40);
            this.lstUseWay.Location = new System.Drawing.Point(12, 60);
            this.lstUseWay.Size = new System.Drawing.Size(260, 160);
            this.lstUseWay.DoubleClick += new EventHandler(this.lstUseWay_DoubleClick);
            this.btnOK.Location = new System.Drawing.Point(116, 230);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 230);
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.txtUseWay);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.lstUseWay);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "用法";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
