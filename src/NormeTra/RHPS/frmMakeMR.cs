/*
 * Lists records in a visit-date range, lets the user tick them, and builds one report from the
 * ticked ones with the chosen template. btnMake_Click reads the view that btnFind_Click bound to
 * dgvMR, so nothing can be made before a search. Histories are fetched per distinct PID and MID
 * pair, with Completed raised after each, and the combined list is passed to FastReport for
 * preview.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS
{
    /// <summary>
    /// 生成病案：查出就诊日期范围内的病历，勾选后按所选病历模板生成病案（每份病历的初诊、复诊及处方），
    /// 在报表窗口中预览、打印。Completed 报告生成进度百分比。
    /// </summary>
    public class frmMakeMR : Form
    {
        /// <summary>
        /// The path is joined as StartupPath + REPORT_DIR + ReportName, so the backslashes at both
        /// ends are needed to form a valid path.
        /// </summary>
        const string REPORT_DIR = @"\TemplateClinicHistory\"; //报表摸版目录

        public delegate void CompleteHandler(int percent);
        /// <summary>
        /// Raised with an integer percent after each selected record is fetched; with 3 records it
        /// gets 33, 66, 100.
        /// </summary>
        public event CompleteHandler Completed;

        private PatientInfoBLL patientInfoBLL = new PatientInfoBLL();
        private MoubleMedicalRecordBLL moubleMedicalRecordBLL = new MoubleMedicalRecordBLL();

        private Label label1;
        private DateTimePicker dtpStart;
        private Label label2;
        private DateTimePicker dtpEnd;
        private Button btnFind;
        private DataGridView dgvMR;
        private Label label3;
        private ComboBox cboMoubleMR;
        private Button btnMake;
        private Button btnClose;
        private ErrorProvider err;

        public frmMakeMR()
        {
            InitializeComponent();
            dtpStart.Value = dtpEnd.Value = DateTime.Now.Date;
            cboMoubleMR.DisplayMember = "Name";
            cboMoubleMR.Items.AddRange(moubleMedicalRecordBLL.ToMoubleMedicalRecord(moubleMedicalRecordBLL.Select()));
            // Setting Text selects the item whose Name matches; when none matches, the next line
            // falls back to the first template.
            cboMoubleMR.Text = SysConfig.MoubleMR;
            if (cboMoubleMR.SelectedIndex < 0 && cboMoubleMR.Items.Count > 0) cboMoubleMR.SelectedIndex = 0;
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty condition fetches all rows; the date filter is applied to the view, not
                // the query.
                DataTable dt = patientInfoBLL.GetPatientInfoWhere("");
                // The end bound is the day after dtpEnd and exclusive, so visits at any hour on
                // the end date are kept: 5 Mar to 5 Mar filters VisitDate >= 03/05 and < 03/06.
                // Dates go through InvariantCulture to fit the filter's #MM/dd/yyyy# literal.
                dt.DefaultView.RowFilter = string.Format(CultureInfo.InvariantCulture, "VisitDate >= #{0:MM/dd/yyyy}# AND VisitDate < #{1:MM/dd/yyyy}#", dtpStart.Value.Date, dtpEnd.Value.Date.AddDays(1));
                dgvMR.DataSource = dt.DefaultView;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnMake_Click(object sender, EventArgs e)
        {
            try
            {
                err.Clear();
                MoubleMedicalRecord mr = cboMoubleMR.SelectedItem as MoubleMedicalRecord;
                if (mr == null || !File.Exists(Application.StartupPath + REPORT_DIR + mr.ReportName))
                {
                    err.SetError(cboMoubleMR, "选择的病历模板文件不存在！");
                    return;
                }
                // Commits a pending checkbox edit so the last click is seen in Selected.
                dgvMR.EndEdit();
                List<string> keys = new List<string>();
                foreach (DataGridViewRow row in dgvMR.Rows)
                {
                    DataRowView view = (DataRowView)row.DataBoundItem;
                    string key = view["PID"] + "|" + view["MID"];
                    // Matches the checkbox column's TrueValue string; rows repeating the same PID
                    // and MID add one key.
                    if (Convert.ToString(view["Selected"]) == "true" && !keys.Contains(key)) keys.Add(key);
                }
                if (keys.Count == 0)
                {
                    err.SetError(dgvMR, "未选择病历！");
                    return;
                }
                List<ClinicHistory> list = new List<ClinicHistory>();
                for (int i = 0; i < keys.Count; i++)
                {
                    string[] key = keys[i].Split('|');
                    list.AddRange(ClinicHistoryFCD.GetClinicHistoryList(key[0], key[1]));
                    if (Completed != null) Completed((i + 1) * 100 / keys.Count);
                }
                FastReport.Report rep = new FastReport.Report();
                rep.PrintSettings.Printer = mr.PrinterName;
                rep.DoublePass = true;
                rep.Load(Application.StartupPath + REPORT_DIR + mr.ReportName);
                // The template must reference its data source by this name.
                rep.RegisterData(list.ToArray(), "ClinicHistory");
                rep.SetParameterValue("Organ", SysConfig.Organ);
                rep.FileName = "病案";
                rep.Show();
                rep.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label { Location = new Point(12, 16), AutoSize = true, Text = "就诊日期" };
            this.dtpStart = new DateTimePicker { Location = new Point(72, 12), Size = new Size(110, 21), Format = DateTimePickerFormat.Short, Name = "dtpStart" };
            this.label2 = new Label { Location = new Point(188, 16), AutoSize = true, Text = "至" };
            this.dtpEnd = new DateTimePicker { Location = new Point(208, 12), Size = new Size(110, 21), Format = DateTimePickerFormat.Short, Name = "dtpEnd" };
            this.btnFind = new Button { Location = new Point(330, 10), Size = new Size(75, 25), Text = "查找", Name = "btnFind" };
            this.dgvMR = new DataGridView { Location = new Point(12, 42), Size = new Size(680, 330), Name = "dgvMR", AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoGenerateColumns = false };
            this.dgvMR.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "Selected", HeaderText = "选择", Width = 40, TrueValue = "true", FalseValue = "false" });
            string[,] columns = { { "Name", "姓名" }, { "Sex", "性别" }, { "Age", "年龄" }, { "Subject", "科别" }, { "RecordType", "类型" }, { "ClinicalDiagnosis", "诊断" }, { "VisitDate", "就诊日期" } };
            for (int i = 0; i < columns.GetLength(0); i++)
            {
                this.dgvMR.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = columns[i, 0], HeaderText = columns[i, 1], Width = 90, ReadOnly = true });
            }
            this.label3 = new Label { Location = new Point(12, 388), AutoSize = true, Text = "病历模板" };
            this.cboMoubleMR = new ComboBox { Location = new Point(72, 384), Size = new Size(150, 20), DropDownStyle = ComboBoxStyle.DropDownList, Name = "cboMoubleMR" };
            this.btnMake = new Button { Location = new Point(536, 380), Size = new Size(75, 28), Text = "生成病案", Name = "btnMake" };
            this.btnClose = new Button { Location = new Point(617, 380), Size = new Size(75, 28), Text = "关闭", Name = "btnClose", DialogResult = DialogResult.Cancel };
            this.err = new ErrorProvider { ContainerControl = this };
            this.btnFind.Click += new EventHandler(this.btnFind_Click);
            this.btnMake.Click += new EventHandler(this.btnMake_Click);
            this.Controls.AddRange(new Control[] { label1, dtpStart, label2, dtpEnd, btnFind, dgvMR, label3, cboMoubleMR, btnMake, btnClose });
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(705, 420);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmMakeMR";
            this.Text = "生成病案";
        }
    }
}
