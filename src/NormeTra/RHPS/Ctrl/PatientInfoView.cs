/*
 * Shows and edits one patient's basic and medical details, lists that patient's visit records, and
 * prints or previews a clinic-history report for them. The patient to show comes from the shared
 * UserLogin.CurrentPatient, and its IsServer flag picks the G-prefixed BLL classes over the local
 * ones for every read and write. The hidden lblPatientID label holds the ID on screen, with "0"
 * meaning not yet saved, and State follows it through Clear, Open, ModeEdit and Save. InitLoad
 * should run before Open so the nation and class-type lists are filled when a record is shown.
 * Save, a double-click on a visit, or a pinyin-search pick write back into CurrentPatient and
 * raise PatientChange or SelectMedicalRecord for the host.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FastReport;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.Ctrl
{
    /// <summary>
    /// 患者基本资料控件
    /// </summary>
    public class PatientInfoView : UserControl
    {
        #region 事件和委托
        /// <summary>
        /// The record handler gets the PID, MID and record-type strings stored in a visit row's
        /// Tag; the enter handler gets the field label ("职业" or "过敏史").
        /// </summary>
        public delegate void SelectEventHandler(string pid, string mid, string rType);
        public delegate void EnterHander(string item);
        public delegate void PatientChangeHandler(string pid);

        /// <summary>
        /// 选中一份就诊病历
        /// </summary>
        public event SelectEventHandler SelectMedicalRecord;
        /// <summary>
        /// 进入职业、过敏史录入
        /// </summary>
        public event EnterHander ItemEnter;
        /// <summary>
        /// 当前患者变更
        /// </summary>
        public event PatientChangeHandler PatientChange;
        #endregion

        /// <summary>
        /// Joined after Application.StartupPath and before the template's ReportName in LoadReport,
        /// so both backslashes are needed.
        /// </summary>
        private const string REPORT_DIR = @"\TemplateClinicHistory\";
        /// <summary>
        /// Placeholder added to the search combo when a lookup finds nothing; it is a plain string,
        /// so picking it is ignored by the selection handler.
        /// </summary>
        private const string ITEM_DEFAULT = "请输入拼音码，然后按回车键";

        /// <summary>
        /// 控件状态
        /// </summary>
        public ModeState State = ModeState.NotOpen;

        /// <summary>
        /// Local-database patient access; the g-prefixed fields below are the server versions
        /// picked by CurrentPatient.IsServer.
        /// </summary>
        private PatientInfoBLL patientInfoBLL = new PatientInfoBLL();
        private GPatientInfoBLL gPatientInfoBLL = new GPatientInfoBLL();
        private PatientInfoMedicalBLL patientInfoMedicalBLL = new PatientInfoMedicalBLL();
        private GPatientInfoMedicalBLL gPatientInfoMedicalBLL = new GPatientInfoMedicalBLL();
        private BaseInfoBLL baseInfoBLL = new BaseInfoBLL();
        private MainFCD mainFCD = new MainFCD();
        /// <summary>
        /// Registration date of the loaded patient, kept so an edit saves the original date; Clear
        /// resets it to today.
        /// </summary>
        private DateTime loginDate = DateTime.Now.Date;

        #region 组件定义
        public TextBox txtMdcChsCode;
        private ComboBox cboMdcChsCode;
        public TextBox txtName;
        private ComboBox cboSex;
        private NumberTextBox txtAge;
        private ComboBox cboAgeUnit;
        private NumberTextBox txtWeight;
        private ComboBox cboNation;
        private TextBox txtPersonID;
        private TextBox txtHealthyID;
        private TextBox txtTelephone;
        private TextBox txtAddress;
        private ComboBox cboBloodGroup;
        private ComboBox cboMaritalStatus;
        private TextBox txtNativePlace;
        private TextBox txtOccupation;
        private TextBox txtUnitName;
        private ComboBox cboClassType;
        private ComboBox cboFeesType;
        private TextBox txtAllergiesHistory;
        public ComboBox cboMoubleMR;
        private ListView lvwMedicalRecords;
        private Label lblPatientID;
        private ErrorProvider err;
        #endregion

        public PatientInfoView()
        {
            InitializeComponent();
        }

        #region 属性
        /// <summary>
        /// Read from the hidden label; "0" marks a patient not yet saved, and Save,
        /// ShowMedicalRecords and LoadReport all test for it.
        /// </summary>
        public string PatientID
        {
            get { return lblPatientID.Text; }
        }

        public string PatientName
        {
            get { return txtName.Text; }
            set { txtName.Text = value; }
        }

        public string PersonID
        {
            get { return txtPersonID.Text; }
        }

        public string PatientAllergiesHistory
        {
            get { return txtAllergiesHistory.Text; }
            set { txtAllergiesHistory.Text = value; }
        }

        public string PatientOccupation
        {
            get { return txtOccupation.Text; }
            set { txtOccupation.Text = value; }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// The visit list sits lowest and furthest right, so its edges plus a 20-pixel margin give
        /// the space the control needs.
        /// </summary>
        public int GetWidth()
        {
            return lvwMedicalRecords.Right + 20;
        }

        public int GetHeight()
        {
            return lvwMedicalRecords.Bottom + 20;
        }

        /// <summary>
        /// Stretches the search dropdown to the control's right edge, only when the control is
        /// wider than the combo's right edge.
        /// </summary>
        public void Resize_cbo()
        {
            if (this.Width > cboMdcChsCode.Left + cboMdcChsCode.Width)
            {
                cboMdcChsCode.DropDownWidth = this.Width - cboMdcChsCode.Left;
            }
        }

        /// <summary>
        /// 加载民族、分类字典
        /// </summary>
        public void InitLoad()
        {
            // The pinyin search box and its result list are shown only when the login database
            // type contains "HisComputers".
            bool isHis = UserLogin.LoginDBType.IndexOf("HisComputers") > -1;
            txtMdcChsCode.Visible = isHis;
            cboMdcChsCode.Visible = isHis;

            cboNation.Items.Clear();
            cboNation.Items.Add("汉族");
            // "汉族" is added first so it is present and matches the default set by Clear, whatever
            // the "MZ" dictionary returns.
            cboNation.Items.AddRange(Tool.ToDataTableArrary(baseInfoBLL.GetBaseInfos('C', "MZ"), "Name"));

            cboClassType.Items.Clear();
            foreach (DataRow row in baseInfoBLL.GetBaseInfos('C', "FL").Rows)
            {
                // Each class type is stored as a Bind of name and code, so ShowData and
                // ToUIPatientInfoMedical can match and save by code while the combo shows the
                // name.
                cboClassType.Items.Add(new Facade.Bind(row["Name"].ToString(), row["Code"].ToString()));
            }
        }

        /// <summary>
        /// 打开当前患者
        /// </summary>
        public void Open()
        {
            string pid = UserLogin.CurrentPatient.PaientID;
            // No current patient: a form that was never opened is reset, while one already open
            // keeps its entries; ModeEdit then chooses Add or Edit from the label.
            if (string.IsNullOrEmpty(pid) || pid == "0")
            {
                if (State == ModeState.NotOpen)
                {
                    Clear();
                }
                ModeEdit();
                return;
            }
            // Same patient already open: only the visit list is reloaded, so unsaved edits in the
            // fields survive.
            if (pid == PatientID && State != ModeState.NotOpen)
            {
                ShowMedicalRecords();
                ModeEdit();
                return;
            }
            bool isServer = UserLogin.CurrentPatient.IsServer;
            DataTable dt = isServer ? gPatientInfoBLL.GetPatientInfoByID(pid) : patientInfoBLL.GetPatientInfoByID(pid);
            DataTable dtMedical = isServer ? gPatientInfoMedicalBLL.GetPatientInfoByID(pid) : patientInfoMedicalBLL.GetPatientInfoByID(pid);
            // If no patient row is found the fields are left as they were; a missing medical row
            // is replaced by an empty PatientInfoMedical.
            if (dt.Rows.Count > 0)
            {
                ShowData(ToPatientInfo(dt.Rows[0]), dtMedical.Rows.Count > 0 ? ToPatientInfoMedical(dtMedical.Rows[0]) : new PatientInfoMedical());
            }
            ModeEdit();
        }

        /// <summary>
        /// 显示当前患者的资料及其就诊病历（编号取自当前患者：挂单的资料以挂单时间为编号）
        /// </summary>
        public void ShowData(PatientInfo patient, PatientInfoMedical medical)
        {
            // The shown ID comes from CurrentPatient rather than patient.ID, and an empty one
            // becomes "0".
            lblPatientID.Text = string.IsNullOrEmpty(UserLogin.CurrentPatient.PaientID) ? "0" : UserLogin.CurrentPatient.PaientID;
            txtName.Text = patient.Name;
            cboSex.Text = patient.Sex ? "男" : "女";
            // Tool.GetAge receives the stored age, ID number, registration date and unit to
            // produce the age text.
            txtAge.Text = Tool.GetAge(patient.Age.ToString(), patient.PersonID, patient.LoginDate, patient.AgeUnit);
            cboAgeUnit.Text = patient.AgeUnit;
            txtWeight.Text = patient.Weight.ToString();
            cboNation.Text = patient.Nation;
            txtPersonID.Text = patient.PersonID;
            txtHealthyID.Text = patient.HealthyID;
            txtTelephone.Text = patient.Telephone;
            txtAddress.Text = patient.Address;
            loginDate = patient.LoginDate;

            cboBloodGroup.Text = medical.BloodGroup;
            cboMaritalStatus.Text = medical.MaritalStatus;
            txtNativePlace.Text = medical.NativePlace;
            txtOccupation.Text = medical.Occupation;
            txtUnitName.Text = medical.UnitName;
            cboFeesType.Text = medical.FeesType;
            txtAllergiesHistory.Text = medical.AllergiesHistory;
            // Reset first so no class is selected when no item's code matches; if several match,
            // the last one wins.
            cboClassType.SelectedItem = null;
            foreach (Facade.Bind item in cboClassType.Items)
            {
                if (item.Code == medical.ClassTypeCode) cboClassType.SelectedItem = item;
            }
            ShowMedicalRecords();
        }

        /// <summary>
        /// 显示会员卡资料
        /// </summary>
        public void ShowMember(DataTable member)
        {
            // Only the first member row is used; an empty table leaves the form unchanged.
            if (member.Rows.Count <= 0)
                return;
            DataRow row = member.Rows[0];
            txtAddress.Text = row["Address"].ToString();
            // With no birthday the age text is kept, but the unit is still forced to "岁" below.
            if (!row["Birthday"].ToString().Equals(""))
            {
                txtAge.Text = Convert.ToString(Tool.WholeYearsSince(DateTime.Parse(row["Birthday"].ToString())));
            }
            cboAgeUnit.Text = "岁";
            txtName.Text = row["Name"].ToString();
            cboSex.Text = row["Sex"].ToString();
            txtPersonID.Text = row["IdentityCard"].ToString();
            txtTelephone.Text = row["Telephone"].ToString();
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            // Resetting the label to "0" makes ModeEdit choose Add and makes the next Save create
            // a new ID.
            lblPatientID.Text = "0";
            foreach (TextBox box in new TextBox[] { txtMdcChsCode, txtName, txtAge, txtWeight, txtPersonID, txtHealthyID, txtTelephone,
                txtAddress, txtNativePlace, txtOccupation, txtUnitName, txtAllergiesHistory })
            {
                box.Text = "";
            }
            cboSex.Text = "男";
            cboAgeUnit.Text = "岁";
            cboNation.Text = "汉族";
            cboBloodGroup.Text = "";
            cboMaritalStatus.Text = "";
            cboFeesType.Text = "自费";
            cboClassType.SelectedItem = null;
            loginDate = DateTime.Now.Date;
            lvwMedicalRecords.Items.Clear();
            err.Clear();
            // NotOpen makes the next Open do a full reload instead of only refreshing the visit
            // list.
            State = ModeState.NotOpen;
        }

        /// <summary>
        /// 设置编辑状态
        /// </summary>
        public void ModeEdit()
        {
            State = PatientID == "0" ? ModeState.Add : ModeState.Edit;
        }

        /// <summary>
        /// 保存患者资料
        /// </summary>
        public bool Save()
        {
            err.Clear();
            // A blank or whitespace-only name stops the save with an error beside the name box and
            // returns false.
            if (string.IsNullOrEmpty(txtName.Text.Trim()))
            {
                err.SetError(txtName, "请输入患者姓名！");
                return false;
            }
            string pid = PatientID;
            bool isNew = string.IsNullOrEmpty(pid) || pid == "0";
            if (isNew)
            {
                // ID prefix is six date digits, a "0" and the user number as at least two digits
                // (user 7 gives "007" after the date; a negative user gives "000"); GetNewID
                // builds the full ID from it.
                string postPatientID = DateTime.Now.ToString("yyMMdd") + "0" + (UserLogin.MdcUserID > -1 ? UserLogin.MdcUserID.ToString("00") : "00");
                pid = UserLogin.CurrentPatient.IsServer ? gPatientInfoBLL.GetNewID(postPatientID) : patientInfoBLL.GetNewID(postPatientID);
            }
            PatientInfoMedical medical = ToUIPatientInfoMedical();
            medical.ID = pid;
            if (UserLogin.CurrentPatient.IsServer)
            {
                PatientInfoG patient = ToUIPatientInfoG();
                patient.ID = pid;
                // An existing patient is updated only when it is not new and is found; otherwise
                // it is inserted under pid.
                if (!isNew && gPatientInfoBLL.IsExistID(pid)) gPatientInfoBLL.Update(patient);
                else gPatientInfoBLL.Insert(patient);
                // The medical row is upserted on existence alone, so it can be inserted for an
                // already existing patient.
                if (gPatientInfoMedicalBLL.IsExistPatientInfo(pid)) gPatientInfoMedicalBLL.Update(medical);
                else gPatientInfoMedicalBLL.Insert(medical);
            }
            else
            {
                PatientInfo patient = ToUIPatientInfo();
                patient.ID = pid;
                if (!isNew && patientInfoBLL.IsExistPatientInfo(pid)) patientInfoBLL.Update(patient);
                else patientInfoBLL.Insert(patient);
                if (patientInfoMedicalBLL.IsExistPatientInfo(pid)) patientInfoMedicalBLL.Update(medical);
                else patientInfoMedicalBLL.Insert(medical);
            }
            // After writing, the label, shared current patient and save flag all take the new ID
            // so later Opens and other views see the saved patient.
            lblPatientID.Text = pid;
            UserLogin.CurrentPatient.PaientID = pid;
            UserLogin.CurrentPatient.PatientName = txtName.Text;
            UserLogin.SaveSate.PatientInfo = true;
            State = ModeState.Edit;
            // PatientChange fires only when a new patient was created; saving an existing one
            // raises nothing.
            if (isNew && PatientChange != null)
            {
                PatientChange(pid);
            }
            return true;
        }

        public PatientInfo ToUIPatientInfo()
        {
            PatientInfo patient = new PatientInfo();
            FillPatientInfo(patient);
            return patient;
        }

        public PatientInfoG ToUIPatientInfoG()
        {
            PatientInfoG patient = new PatientInfoG();
            FillPatientInfo(patient);
            // Server records also carry a pinyin code built from the name, which the search box
            // looks patients up by.
            patient.ChsCode = Tool.ToChsCode(patient.Name);
            patient.State = 11;
            return patient;
        }

        public PatientInfoMedical ToUIPatientInfoMedical()
        {
            PatientInfoMedical medical = new PatientInfoMedical();
            medical.ID = PatientID;
            medical.BloodGroup = cboBloodGroup.Text;
            medical.MaritalStatus = cboMaritalStatus.Text;
            medical.NativePlace = txtNativePlace.Text;
            medical.Occupation = txtOccupation.Text;
            medical.UnitName = txtUnitName.Text;
            medical.FeesType = cboFeesType.Text;
            medical.AllergiesHistory = txtAllergiesHistory.Text;
            // No class type selected saves an empty code.
            Facade.Bind classType = cboClassType.SelectedItem as Facade.Bind;
            medical.ClassTypeCode = classType == null ? "" : classType.Code;
            return medical;
        }

        /// <summary>
        /// 预览病历
        /// </summary>
        public void Preview()
        {
            // LoadReport returns null after showing its own message, so nothing more happens here;
            // the report is disposed after the preview window returns.
            Report rep = LoadReport();
            if (rep == null) return;
            rep.Show();
            rep.Dispose();
        }

        /// <summary>
        /// 打印病历
        /// </summary>
        public void Print()
        {
            Report rep = LoadReport();
            if (rep == null) return;
            rep.Print();
            rep.Dispose();
        }
        #endregion

        #region 私有方法
        private void FillPatientInfo(PatientInfo patient)
        {
            patient.ID = PatientID;
            patient.Name = txtName.Text;
            patient.Sex = cboSex.Text.Equals("男");
            // Empty age or weight becomes 0; any other text goes through float.Parse.
            patient.Age = string.IsNullOrEmpty(txtAge.Text) ? 0 : float.Parse(txtAge.Text);
            patient.AgeUnit = cboAgeUnit.Text;
            patient.Weight = string.IsNullOrEmpty(txtWeight.Text) ? 0 : float.Parse(txtWeight.Text);
            patient.Nation = cboNation.Text;
            patient.PersonID = txtPersonID.Text;
            patient.HealthyID = txtHealthyID.Text;
            patient.Telephone = txtTelephone.Text;
            patient.Address = txtAddress.Text;
            // Unsaved patients get today's date; saved ones keep the date read in ShowData.
            patient.LoginDate = PatientID == "0" ? DateTime.Now.Date : loginDate;
        }

        private static PatientInfo ToPatientInfo(DataRow row)
        {
            PatientInfo patient = new PatientInfo();
            patient.ID = row["ID"].ToString();
            patient.Name = row["Name"].ToString();
            patient.Sex = Convert.ToBoolean(row["Sex"]);
            patient.Age = Convert.ToSingle(row["Age"]);
            patient.AgeUnit = row["AgeUnit"].ToString();
            // Only weight accepts a database null (as 0); the other columns are converted
            // directly.
            patient.Weight = row["Weight"] is DBNull ? 0 : Convert.ToSingle(row["Weight"]);
            patient.Nation = row["Nation"].ToString();
            patient.PersonID = row["PersonID"].ToString();
            patient.HealthyID = row["HealthyID"].ToString();
            patient.Telephone = row["Telephone"].ToString();
            patient.Address = row["Address"].ToString();
            patient.LoginDate = Convert.ToDateTime(row["LoginDate"]);
            return patient;
        }

        private static PatientInfoMedical ToPatientInfoMedical(DataRow row)
        {
            PatientInfoMedical medical = new PatientInfoMedical();
            medical.ID = row["ID"].ToString();
            medical.BloodGroup = row["BloodGroup"].ToString();
            medical.MaritalStatus = row["MaritalStatus"].ToString();
            medical.NativePlace = row["NativePlace"].ToString();
            medical.Occupation = row["Occupation"].ToString();
            medical.UnitName = row["UnitName"].ToString();
            medical.FeesType = row["FeesType"].ToString();
            medical.AllergiesHistory = row["AllergiesHistory"].ToString();
            // The database column is ClassType, mapped to ClassTypeCode.
            medical.ClassTypeCode = row["ClassType"].ToString();
            return medical;
        }

        /// <summary>
        /// 列出患者的就诊病历
        /// </summary>
        private void ShowMedicalRecords()
        {
            lvwMedicalRecords.Items.Clear();
            // Unsaved patients ("0") get an empty list.
            if (PatientID == "0") return;
            DataTable dt = UserLogin.CurrentPatient.IsServer
                ? new GMedicalRecordsBLL().GetMedicalRecordsShared(PatientID, UserLogin.MdcUserName)
                : new MedicalRecordsBLL().GetMedicalRecordsShared(PatientID, UserLogin.MdcUserName);
            foreach (DataRow row in dt.Rows)
            {
                string rType = row["RecordType"].ToString();
                ListViewItem item = new ListViewItem(Convert.ToDateTime(row["VisitDate"]).ToString("yyyy-MM-dd"));
                // Record types below 2 show as first visit ("初诊"), others as follow-up ("复诊"); for
                // example type 1 gives 初诊 and type 2 gives 复诊.
                item.SubItems.Add(Convert.ToInt32(rType) < 2 ? "初诊" : "复诊");
                item.SubItems.Add(row["Subject"].ToString());
                item.SubItems.Add(row["Doctor"].ToString());
                item.SubItems.Add(row["ClinicalDiagnosis"].ToString());
                // PID, MID and record type are stored in this order; the double-click handler
                // reads them back by index 0, 1 and 2.
                item.Tag = new string[] { row["PID"].ToString(), row["MID"].ToString(), rType };
                lvwMedicalRecords.Items.Add(item);
            }
        }

        private Report LoadReport()
        {
            MoubleMedicalRecord mr = cboMoubleMR.SelectedItem as MoubleMedicalRecord;
            // A template must be chosen and the patient saved before a report can be built.
            if (mr == null || PatientID == "0")
            {
                MessageBox.Show("请先保存患者资料，并选择病历模板。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            string path = Application.StartupPath + REPORT_DIR + mr.ReportName;
            if (!File.Exists(path))
            {
                MessageBox.Show("设置的报表摸版文件不存在，请重新设置。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            string mid = UserLogin.CurrentPatient.MedicalRecordID;
            Report rep = new Report();
            rep.PrintSettings.Printer = mr.PrinterName;
            // Loads the template, then binds the clinic history and the "Organ" parameter;
            // DoublePass makes the report engine run two passes.
            rep.DoublePass = true;
            rep.Load(path);
            // A medical-record ID of "0" binds the patient's whole history; any other ID binds
            // only that record's history.
            rep.RegisterData((mid == "0" ? ClinicHistoryFCD.GetClinicHistoryList(PatientID)
                : ClinicHistoryFCD.GetClinicHistoryList(PatientID, mid)).ToArray(), "ClinicHistory");
            rep.SetParameterValue("Organ", SysConfig.Organ);
            rep.FileName = txtName.Text + "_病历";
            return rep;
        }
        #endregion

        #region 事件处理程序
        private void lvwMedicalRecords_DoubleClick(object sender, EventArgs e)
        {
            // Nothing selected means nothing happens; otherwise the chosen visit becomes the
            // current one before the host is told.
            if (lvwMedicalRecords.SelectedItems.Count == 0) return;
            string[] key = (string[])lvwMedicalRecords.SelectedItems[0].Tag;
            UserLogin.CurrentPatient.MedicalRecordID = key[1];
            UserLogin.CurrentPatient.MedicalType = key[2];
            UserLogin.CurrentPatient.VisitDate = lvwMedicalRecords.SelectedItems[0].Text;
            if (SelectMedicalRecord != null)
            {
                SelectMedicalRecord(key[0], key[1], key[2]);
            }
        }

        private void txtOccupation_Enter(object sender, EventArgs e)
        {
            if (ItemEnter != null) ItemEnter("职业");
        }

        private void txtAllergiesHistory_Enter(object sender, EventArgs e)
        {
            if (ItemEnter != null) ItemEnter("过敏史");
        }

        private void txtMdcChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only Enter with non-empty text runs a lookup, so typing does not query on every
                // key.
                if (e.KeyCode != Keys.Return || string.IsNullOrEmpty(txtMdcChsCode.Text)) return;
                cboMdcChsCode.Items.Clear();
                cboMdcChsCode.Items.AddRange(mainFCD.GetPatientInfoByChsCode_G(txtMdcChsCode.Text));
                cboMdcChsCode.DisplayMember = "Name";
                if (cboMdcChsCode.Items.Count == 0)
                {
                    cboMdcChsCode.Items.Add(ITEM_DEFAULT);
                }
                else
                {
                    // Results are opened at once so the user can pick one without clicking the
                    // combo.
                    cboMdcChsCode.DroppedDown = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cboMdcChsCode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                Facade.Bind bind = cboMdcChsCode.SelectedItem as Facade.Bind;
                // Only Bind items carry a patient code; the placeholder text is ignored.
                if (bind == null) return;
                // A fresh current patient is built from the search hit and marked as a server
                // record, with today as visit date.
                UserLogin.CurrentPatient = new PaientPass();
                UserLogin.CurrentPatient.PaientID = bind.Code;
                UserLogin.CurrentPatient.IsServer = true;
                UserLogin.CurrentPatient.VisitDate = DateTime.Now.ToString("yyyy-MM-dd");
                // Clear sets State to NotOpen, so Open below skips its same-patient shortcut and
                // reloads everything.
                Clear();
                Open();
                // Taken after Open has filled the name box from the loaded record.
                UserLogin.CurrentPatient.PatientName = txtName.Text;
                txtMdcChsCode.Text = "";
                if (PatientChange != null)
                {
                    PatientChange(bind.Code);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 组件设计器生成的代码
        private Label AddLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Text = text;
            // Shifted down 3 pixels so the label lines up with the 21-pixel-high box beside it.
            label.Location = new Point(x, y + 3);
            this.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// Names, places and adds a box with the fixed height of 21 pixels used across the form,
        /// and returns it for assignment to a field.
        /// </summary>
        private T AddBox<T>(T box, string name, int x, int y, int width) where T : Control
        {
            box.Name = name;
            box.Location = new Point(x, y);
            box.Size = new Size(width, 21);
            this.Controls.Add(box);
            return box;
        }

        private ComboBox NewCombo(params object[] items)
        {
            ComboBox cbo = new ComboBox();
            cbo.Items.AddRange(items);
            return cbo;
        }

        /// <summary>
        /// Builds the whole layout in code in rows 30 pixels apart, wires the event handlers, and
        /// ends with Clear so every field starts at its default and State is NotOpen.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.err = new ErrorProvider();
            this.err.ContainerControl = this;
            this.lblPatientID = new Label();
            this.lblPatientID.Text = "0";
            this.lblPatientID.Visible = false;
            this.Controls.Add(this.lblPatientID);

            AddLabel("拼音码", 10, 10);
            txtMdcChsCode = AddBox(new TextBox(), "txtMdcChsCode", 70, 10, 100);
            txtMdcChsCode.KeyDown += new KeyEventHandler(txtMdcChsCode_KeyDown);
            cboMdcChsCode = AddBox(new ComboBox(), "cboMdcChsCode", 180, 10, 290);
            cboMdcChsCode.SelectionChangeCommitted += new EventHandler(cboMdcChsCode_SelectionChangeCommitted);

            AddLabel("姓名", 10, 40);
            txtName = AddBox(new TextBox(), "txtName", 70, 40, 100);
            AddLabel("性别", 180, 40);
            cboSex = AddBox(NewCombo("男", "女"), "cboSex", 220, 40, 50);
            AddLabel("年龄", 280, 40);
            txtAge = AddBox(new NumberTextBox(), "txtAge", 320, 40, 40);
            cboAgeUnit = AddBox(NewCombo("岁", "月", "周", "天"), "cboAgeUnit", 365, 40, 45);
            AddLabel("体重", 420, 40);
            txtWeight = AddBox(new NumberTextBox(), "txtWeight", 460, 40, 50);

            AddLabel("民族", 10, 70);
            cboNation = AddBox(new ComboBox(), "cboNation", 70, 70, 100);
            AddLabel("身份证", 180, 70);
            txtPersonID = AddBox(new TextBox(), "txtPersonID", 230, 70, 150);
            AddLabel("健康卡", 390, 70);
            txtHealthyID = AddBox(new TextBox(), "txtHealthyID", 440, 70, 120);

            AddLabel("电话", 10, 100);
            txtTelephone = AddBox(new TextBox(), "txtTelephone", 70, 100, 100);
            AddLabel("地址", 180, 100);
            txtAddress = AddBox(new TextBox(), "txtAddress", 230, 100, 330);

            AddLabel("血型", 10, 130);
            cboBloodGroup = AddBox(NewCombo("A型", "B型", "AB型", "O型", "不详"), "cboBloodGroup", 70, 130, 100);
            AddLabel("婚姻", 180, 130);
            cboMaritalStatus = AddBox(NewCombo("未婚", "已婚", "离异", "丧偶"), "cboMaritalStatus", 230, 130, 80);
            AddLabel("籍贯", 320, 130);
            txtNativePlace = AddBox(new TextBox(), "txtNativePlace", 360, 130, 200);

            AddLabel("职业", 10, 160);
            txtOccupation = AddBox(new TextBox(), "txtOccupation", 70, 160, 100);
            txtOccupation.Enter += new EventHandler(txtOccupation_Enter);
            AddLabel("单位", 180, 160);
            txtUnitName = AddBox(new TextBox(), "txtUnitName", 230, 160, 180);
            AddLabel("分类", 420, 160);
            cboClassType = AddBox(new ComboBox(), "cboClassType", 460, 160, 100);
            cboClassType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboClassType.DisplayMember = "Name";

            AddLabel("费别", 10, 190);
            cboFeesType = AddBox(NewCombo("自费", "公费", "医保", "其他", "合医", "生育保险", "商业保险"), "cboFeesType", 70, 190, 100);
            AddLabel("过敏史", 180, 190);
            txtAllergiesHistory = AddBox(new TextBox(), "txtAllergiesHistory", 230, 190, 330);
            txtAllergiesHistory.Enter += new EventHandler(txtAllergiesHistory_Enter);

            AddLabel("病历模板", 10, 220);
            cboMoubleMR = AddBox(new ComboBox(), "cboMoubleMR", 70, 220, 200);
            cboMoubleMR.DropDownStyle = ComboBoxStyle.DropDownList;

            AddLabel("就诊病历（双击打开）", 10, 250);
            lvwMedicalRecords = AddBox(new ListView(), "lvwMedicalRecords", 10, 275, 550);
            lvwMedicalRecords.Height = 150;
            lvwMedicalRecords.View = View.Details;
            lvwMedicalRecords.FullRowSelect = true;
            lvwMedicalRecords.MultiSelect = false;
            lvwMedicalRecords.Columns.Add("就诊日期", 80);
            lvwMedicalRecords.Columns.Add("类型", 45);
            lvwMedicalRecords.Columns.Add("科室", 80);
            lvwMedicalRecords.Columns.Add("医生", 70);
            lvwMedicalRecords.Columns.Add("诊断", 250);
            lvwMedicalRecords.DoubleClick += new EventHandler(lvwMedicalRecords_DoubleClick);

            this.BackColor = Color.White;
            this.Name = "PatientInfoView";
            this.Size = new Size(580, 445);
            this.ResumeLayout(false);
            Clear();
        }
        #endregion
    }
}
