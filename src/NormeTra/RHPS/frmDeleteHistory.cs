/*
 * Asks for a cut-off date and passes it to six business-layer Delete calls in a fixed order; the
 * dialog returns OK only when all of them finish.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;

namespace NormeTra.RHPS
{
    /// <summary>
    /// 清除指定日期以前的历史数据：处方明细、处方、病历、患者资料
    /// </summary>
    public class frmDeleteHistory : Form
    {
        private Label label1;
        private DateTimePicker dtpDate;
        private Button btnOK;
        private Button btnCancel;

        public frmDeleteHistory()
        {
            InitializeComponent();
            // The picker starts one year before today.
            this.dtpDate.Value = DateTime.Now.Date.AddYears(-1);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the date part is passed, so the cut-off is midnight at the start of the
                // chosen day.
                DateTime date = dtpDate.Value.Date;
                // 先删明细（按处方日期选出），再删处方、病历，最后删患者（病历资料按患者日期选出）
                new PrescriptionMedicineBLL().Delete(date);
                new PrescriptionChineseMedicineBLL().Delete(date);
                new PrescriptionInfoBLL().Delete(date);
                new MedicalRecordsBLL().Delete(date);
                new PatientInfoMedicalBLL().Delete(date);
                new PatientInfoBLL().Delete(date);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // After an exception the dialog stays open, and the deletes that ran before it are
                // not undone here.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label { Location = new Point(20, 22), AutoSize = true, Text = "清除此日期以前的历史数据" };
            this.dtpDate = new DateTimePicker { Location = new Point(20, 46), Size = new Size(200, 21), Format = DateTimePickerFormat.Short, Name = "dtpDate" };
            this.btnOK = new Button { Location = new Point(64, 86), Size = new Size(75, 28), Text = "确定", Name = "btnOK" };
            this.btnCancel = new Button { Location = new Point(145, 86), Size = new Size(75, 28), Text = "取消", Name = "btnCancel", DialogResult = DialogResult.Cancel };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.Controls.AddRange(new Control[] { label1, dtpDate, btnOK, btnCancel });
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(245, 130);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmDeleteHistory";
            this.Text = "清除历史数据";
        }
    }
}
