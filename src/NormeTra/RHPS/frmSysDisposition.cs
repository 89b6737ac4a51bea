/*
 * Edits program settings. On opening it records the current connection settings in public fields,
 * fills the combo lists from template tables, installed input languages and SysReport files, then
 * loads the stored values into the controls. OK checks the connection, copies every control back
 * into SysConfig, saves it and closes with DialogResult.OK. Connection values go straight into
 * Config before the check, which is why the opening values are kept apart for the caller.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS
{
    /// <summary>
    /// 选项：与药店管理系统的连接及其版本，处方、病历的默认设置（SysConfig，确定时保存）。
    /// IsConnectBRIMETEC、ConnectTypeVer 为打开时的连接设置，取消时主窗口据此恢复 Config。
    /// </summary>
    public class frmSysDisposition : Form
    {
        /// <summary>
        /// Copied from Config in the constructor and never changed afterwards, so they still hold
        /// the opening values after OK has overwritten Config.
        /// </summary>
        public bool IsConnectBRIMETEC;
        public string ConnectTypeVer;

        private MoublePrescriptionBLL moublePrescriptionBLL = new MoublePrescriptionBLL();
        private MoubleMedicalRecordBLL moubleMedicalRecordBLL = new MoubleMedicalRecordBLL();

        private CheckBox chkConnect;
        private ComboBox cboConnectVer;
        private CheckBox chkMdc;
        private CheckBox chkMdcChs;
        private CheckBox chkMedicalRecord;
        private CheckBox chkMdcChs9_18;
        private CheckBox chkAutoWidth;
        private TextBox txtOrgan;
        private TextBox txtPrescriptionDoctor;
        private TextBox txtPrescriptionDoctorChs;
        private TextBox txtMRDoctor;
        private ComboBox cboMoubleMdc;
        private ComboBox cboMoubleInjection;
        private ComboBox cboMoubleMdcChs;
        private ComboBox cboMoubleMR;
        private ComboBox cboInjectionGroupType;
        private ComboBox cboInputLanguage;
        private ComboBox cboClinicLog;
        private NumericUpDown numMdcEffectDay;
        private NumericUpDown numMdcChsEffectDay;
        private NumericUpDown numMdcChsAmount;
        private NumericUpDown numMdcChsUseCount;
        private Button btnOK;
        private Button btnCancel;
        private ErrorProvider err;

        public frmSysDisposition()
        {
            InitializeComponent();
            IsConnectBRIMETEC = Config.IsConnectBRIMETEC;
            ConnectTypeVer = Config.ConnectVer;
            ShowData();
        }

        private void ShowData()
        {
            // The type 1 list feeds both cboMoubleMdc and cboMoubleInjection; type 0 feeds
            // cboMoubleMdcChs. Only names are stored, so saved settings refer to templates by
            // name.
            foreach (MoublePrescription mp in moublePrescriptionBLL.ToMoublePrescription(moublePrescriptionBLL.SelectType(1)))
            {
                cboMoubleMdc.Items.Add(mp.Name);
                cboMoubleInjection.Items.Add(mp.Name);
            }
            foreach (MoublePrescription mp in moublePrescriptionBLL.ToMoublePrescription(moublePrescriptionBLL.SelectType(0)))
            {
                cboMoubleMdcChs.Items.Add(mp.Name);
            }
            foreach (MoubleMedicalRecord mr in moubleMedicalRecordBLL.ToMoubleMedicalRecord(moubleMedicalRecordBLL.Select()))
            {
                cboMoubleMR.Items.Add(mr.Name);
            }
            foreach (InputLanguage language in InputLanguage.InstalledInputLanguages)
            {
                cboInputLanguage.Items.Add(language.LayoutName);
            }
            // The folder is optional; without it cboClinicLog has no items but still accepts typed
            // text.
            if (Directory.Exists(Application.StartupPath + @"\SysReport\"))
            {
                foreach (FileInfo file in Tool.GetFiles(Application.StartupPath + @"\SysReport\"))
                {
                    cboClinicLog.Items.Add(file.Name);
                }
            }
            chkConnect.Checked = Config.IsConnectBRIMETEC;
            // cboConnectVer is a drop-down list, so only text matching one of its three fixed
            // entries can be selected; the other combos are editable and show any stored text.
            cboConnectVer.Text = Config.ConnectVer;
            chkMdc.Checked = SysConfig.IsMdc;
            chkMdcChs.Checked = SysConfig.IsMdcChs;
            chkMedicalRecord.Checked = SysConfig.IsMedicalRecord;
            chkMdcChs9_18.Checked = SysConfig.MdcChs9_18;
            chkAutoWidth.Checked = SysConfig.IsAutoWidth;
            txtOrgan.Text = SysConfig.Organ;
            txtPrescriptionDoctor.Text = SysConfig.PrescriptionDoctor;
            txtPrescriptionDoctorChs.Text = SysConfig.PrescriptionDoctorChs;
            txtMRDoctor.Text = SysConfig.MRDoctor;
            cboMoubleMdc.Text = SysConfig.MoubleMdc;
            cboMoubleInjection.Text = SysConfig.MoubleInjection;
            cboMoubleMdcChs.Text = SysConfig.MoubleMdcChs;
            cboMoubleMR.Text = SysConfig.MoubleMR;
            cboInjectionGroupType.Text = SysConfig.InjectionGroupType;
            cboInputLanguage.Text = SysConfig.InputLanguage;
            cboClinicLog.Text = SysConfig.ClinicLog;
            // NumericUpDown.Value throws when set outside 0 and the control's Maximum, so stored
            // values must fit those ranges, such as at most 36 rows.
            numMdcEffectDay.Value = SysConfig.MdcEffectDay;
            numMdcChsEffectDay.Value = SysConfig.MdcChsEffectDay;
            numMdcChsAmount.Value = SysConfig.MdcChsAmount;
            numMdcChsUseCount.Value = SysConfig.MdcChsUseCount;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                err.Clear();
                // Written before the check and not undone by the early return below.
                Config.ConnectVer = cboConnectVer.Text;
                // 只有登录时绑定了药房用户（已取得其权限）才能连接
                Config.IsConnectBRIMETEC = chkConnect.Checked && !string.IsNullOrEmpty(UserLogin.MdcUserName) && BRIMETEC_DB.Connect();
                // The && chain stops early: with the box unchecked, Connect is never called and no
                // error shows; checked but failing leaves IsConnectBRIMETEC false and keeps the
                // dialog open.
                if (chkConnect.Checked && !Config.IsConnectBRIMETEC)
                {
                    err.SetError(cboConnectVer, "未绑定药房用户或无法连接药店管理系统！");
                    return;
                }
                // Reached only after the connection check passes, so a failed check leaves
                // SysConfig untouched.
                SysConfig.IsMdc = chkMdc.Checked;
                SysConfig.IsMdcChs = chkMdcChs.Checked;
                SysConfig.IsMedicalRecord = chkMedicalRecord.Checked;
                SysConfig.MdcChs9_18 = chkMdcChs9_18.Checked;
                SysConfig.IsAutoWidth = chkAutoWidth.Checked;
                // Text boxes are trimmed; combo texts are saved as shown.
                SysConfig.Organ = txtOrgan.Text.Trim();
                SysConfig.PrescriptionDoctor = txtPrescriptionDoctor.Text.Trim();
                SysConfig.PrescriptionDoctorChs = txtPrescriptionDoctorChs.Text.Trim();
                SysConfig.MRDoctor = txtMRDoctor.Text.Trim();
                SysConfig.MoubleMdc = cboMoubleMdc.Text;
                SysConfig.MoubleInjection = cboMoubleInjection.Text;
                SysConfig.MoubleMdcChs = cboMoubleMdcChs.Text;
                SysConfig.MoubleMR = cboMoubleMR.Text;
                SysConfig.InjectionGroupType = cboInjectionGroupType.Text;
                SysConfig.InputLanguage = cboInputLanguage.Text;
                SysConfig.ClinicLog = cboClinicLog.Text;
                // The casts lose nothing, since the controls keep the default of no decimal
                // places.
                SysConfig.MdcEffectDay = (int)numMdcEffectDay.Value;
                SysConfig.MdcChsEffectDay = (int)numMdcChsEffectDay.Value;
                SysConfig.MdcChsAmount = (int)numMdcChsAmount.Value;
                SysConfig.MdcChsUseCount = (int)numMdcChsUseCount.Value;
                // If Save throws, the message box shows and the dialog stays open, while the
                // SysConfig values above are already assigned.
                SysConfig.Save();
                // Setting DialogResult closes a dialog shown with ShowDialog.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 标签和控件放在第 column 列第 row 行
        /// </summary>
        private T Add<T>(T control, string caption, int column, int row) where T : Control
        {
            // Columns are 300 px apart and rows 28 px: column 1, row 3 lands at x 312, y 96.
            int x = 12 + column * 300, y = 12 + row * 28;
            // A check box shows its own caption across 280 px; other controls get a separate label
            // nudged 4 px down, with the control 120 px to its right.
            if (control is CheckBox)
            {
                control.Text = caption;
                control.Location = new Point(x, y);
                control.Size = new Size(280, 22);
            }
            else
            {
                this.Controls.Add(new Label { Location = new Point(x, y + 4), AutoSize = true, Text = caption });
                control.Location = new Point(x + 120, y);
                control.Size = new Size(160, 21);
            }
            this.Controls.Add(control);
            return control;
        }

        private void InitializeComponent()
        {
            this.chkConnect = Add(new CheckBox { Name = "chkConnect" }, "连接药店管理系统", 0, 0);
            this.cboConnectVer = Add(new ComboBox { Name = "cboConnectVer", DropDownStyle = ComboBoxStyle.DropDownList }, "药店管理系统版本", 0, 1);
            this.cboConnectVer.Items.AddRange(new object[] { "单机版", "多机版", "移动版" });
            this.txtOrgan = Add(new TextBox { Name = "txtOrgan" }, "机构名称", 0, 2);
            this.chkMdc = Add(new CheckBox { Name = "chkMdc" }, "西药、中成药处方", 0, 3);
            this.chkMdcChs = Add(new CheckBox { Name = "chkMdcChs" }, "中药处方、项目处方", 0, 4);
            this.chkMedicalRecord = Add(new CheckBox { Name = "chkMedicalRecord" }, "病历", 0, 5);
            this.chkMdcChs9_18 = Add(new CheckBox { Name = "chkMdcChs9_18" }, "中药十八反、十九畏检查", 0, 6);
            this.chkAutoWidth = Add(new CheckBox { Name = "chkAutoWidth" }, "自动调整界面宽度", 0, 7);
            this.cboInputLanguage = Add(new ComboBox { Name = "cboInputLanguage" }, "输入法", 0, 8);
            this.cboClinicLog = Add(new ComboBox { Name = "cboClinicLog" }, "门诊日志模板", 0, 9);
            this.txtPrescriptionDoctor = Add(new TextBox { Name = "txtPrescriptionDoctor" }, "西药处方医师", 1, 0);
            this.txtPrescriptionDoctorChs = Add(new TextBox { Name = "txtPrescriptionDoctorChs" }, "中药处方医师", 1, 1);
            this.txtMRDoctor = Add(new TextBox { Name = "txtMRDoctor" }, "病历医师", 1, 2);
            this.cboMoubleMdc = Add(new ComboBox { Name = "cboMoubleMdc" }, "默认西药处方模板", 1, 3);
            this.cboMoubleInjection = Add(new ComboBox { Name = "cboMoubleInjection" }, "默认注射单模板", 1, 4);
            this.cboMoubleMdcChs = Add(new ComboBox { Name = "cboMoubleMdcChs" }, "默认中药处方模板", 1, 5);
            this.cboMoubleMR = Add(new ComboBox { Name = "cboMoubleMR" }, "默认病历模板", 1, 6);
            this.cboInjectionGroupType = Add(new ComboBox { Name = "cboInjectionGroupType", DropDownStyle = ComboBoxStyle.DropDownList }, "注射单分组符号", 1, 7);
            this.cboInjectionGroupType.Items.AddRange(new object[] { "Ⅰ-Ⅸ", "①-⑨", "1-9", "a-i" });
            this.numMdcEffectDay = Add(new NumericUpDown { Name = "numMdcEffectDay", Maximum = 365 }, "西药处方有效天数", 1, 8);
            this.numMdcChsEffectDay = Add(new NumericUpDown { Name = "numMdcChsEffectDay", Maximum = 365 }, "中药处方有效天数", 1, 9);
            this.numMdcChsAmount = Add(new NumericUpDown { Name = "numMdcChsAmount", Maximum = 36 }, "中药处方显示行数", 1, 10);
            this.numMdcChsUseCount = Add(new NumericUpDown { Name = "numMdcChsUseCount", Maximum = 99 }, "中药默认剂数", 1, 11);
            this.btnOK = new Button { Location = new Point(440, 350), Size = new Size(75, 28), Name = "btnOK", Text = "确定" };
            this.btnCancel = new Button { Location = new Point(521, 350), Size = new Size(75, 28), Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel };
            this.Controls.AddRange(new Control[] { btnOK, btnCancel });
            this.err = new ErrorProvider { ContainerControl = this };
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(615, 390);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmSysDisposition";
            this.Text = "选项";
        }
    }
}
