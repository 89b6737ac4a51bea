/*
 * Modal cash-settlement dialog. The caller passes the amount due as text, and the cashier types
 * the amount tendered. Change is recomputed on every edit, and OK closes the dialog only when the
 * tendered amount parses, is not negative and covers the amount due.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NormeTra.Ctrl.SM
{
    /// <summary>
    /// 现金结算：录入实收金额，显示找零；实收不足时不能确定
    /// </summary>
    public class PayCash : Form
    {
        private decimal sum;

        private Label label1;
        private Label lblSum;
        private Label label2;
        private TextBox txtCash;
        private Label label3;
        private Label lblChange;
        private Button btnOK;
        private Button btnCancel;
        private ErrorProvider err;

        /// <param name="sum">应收金额</param>
        /// <param name="isReturn">退费（应退金额）</param>
        public PayCash(string sum, bool isReturn)
        {
            InitializeComponent();
            // The amount due must be a decimal string, because decimal.Parse throws otherwise. The
            // tendered box starts equal to it, so pressing OK at once gives zero change.
            this.sum = decimal.Parse(sum);
            this.lblSum.Text = sum;
            this.txtCash.Text = sum;
            if (isReturn)
            {
                this.Text = "现金退费";
                this.label1.Text = "应退";
            }
        }

        private bool TryGetCash(out decimal cash)
        {
            return decimal.TryParse(txtCash.Text, out cash) && cash >= 0;
        }

        private void txtCash_TextChanged(object sender, EventArgs e)
        {
            decimal cash;
            // Change appears only for a valid amount at or above the sum, formatted to two
            // decimals. With 35.5 due, a tendered 50 shows 14.50, while a tendered 30 leaves the
            // label blank.
            lblChange.Text = TryGetCash(out cash) && cash >= sum ? (cash - sum).ToString("0.00") : "";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            err.Clear();
            decimal cash;
            if (!TryGetCash(out cash))
            {
                err.SetError(txtCash, "请输入正确的金额！");
                return;
            }
            if (cash < sum)
            {
                err.SetError(txtCash, "实收金额不足！");
                return;
            }
            // Setting DialogResult closes the modal dialog with OK. The cancel button carries
            // DialogResult.Cancel itself.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            Font font = new Font("宋体", 16F);
            this.label1 = new Label { Location = new Point(20, 22), AutoSize = true, Text = "应收", Font = font };
            this.lblSum = new Label { Location = new Point(100, 22), Size = new Size(150, 30), Name = "lblSum", Font = font };
            this.label2 = new Label { Location = new Point(20, 62), AutoSize = true, Text = "实收", Font = font };
            this.txtCash = new TextBox { Location = new Point(100, 58), Size = new Size(150, 31), Name = "txtCash", Font = font };
            this.label3 = new Label { Location = new Point(20, 102), AutoSize = true, Text = "找零", Font = font };
            this.lblChange = new Label { Location = new Point(100, 102), Size = new Size(150, 30), Name = "lblChange", Font = font, ForeColor = Color.Red };
            this.btnOK = new Button { Location = new Point(94, 145), Size = new Size(75, 30), Text = "确定", Name = "btnOK" };
            this.btnCancel = new Button { Location = new Point(175, 145), Size = new Size(75, 30), Text = "取消", Name = "btnCancel", DialogResult = DialogResult.Cancel };
            this.err = new ErrorProvider { ContainerControl = this };
            this.txtCash.TextChanged += new EventHandler(this.txtCash_TextChanged);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.Controls.AddRange(new Control[] { label1, lblSum, label2, txtCash, label3, lblChange, btnOK, btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(280, 190);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "PayCash";
            this.Text = "现金收费";
        }
    }
}
