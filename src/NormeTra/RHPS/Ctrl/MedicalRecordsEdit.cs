/*
 * A WinForms control for entering one visit record of the current patient, either an initial visit
 * or a numbered follow-up. Open reads the patient's shared records from the local or server
 * business object, chosen by the patient's IsServer flag. It then shows a matching record or
 * prepares a new initial or follow-up record. ShowData, template filling and Clear write the
 * fields, and ToUIMedicalRecords gathers them back for Save to insert or update. The fields mid,
 * TypeCode, mrPicturePath and state tie these steps together, and typing in any field moves a
 * Default record into Edit.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.Ctrl
{
    /// <summary>
    /// 病历录入控件：初诊或复诊的一次就诊记录
    /// </summary>
    public class MedicalRecordsEdit : UserControl
    {
        /// <summary>
        /// The argument is the field caption that AddField stored in the entered box's Tag.
        /// </summary>
        public delegate void EnterHander(string itemName);
        /// <summary>
        /// 进入某一病历项目的录入
        /// </summary>
        public event EnterHander ItemEnter;

        /// <summary>
        /// Pictures are written under this folder below the application startup path, and the
        /// stored path is kept relative to that startup path.
        /// </summary>
        private const string PICTURE_DIR = "MRPicture";

        /// <summary>
        /// InitialVisit, AppointmentOnly and ShowData assign this field directly rather than
        /// through State, so the clearing in the setter does not wipe the values they have just
        /// set.
        /// </summary>
        private ModeState state = ModeState.NotOpen;
        /// <summary>
        /// 控件状态：设为Add或Empty（新的就诊）时病历清空为初诊，医生保留
        /// </summary>
        public ModeState State
        {
            get { return state; }
            set
            {
                // Entering Add or Empty through the property runs Clear, which resets all text,
                // the MID, the picture path and the type label; only the doctor text is carried
                // over. Default and Edit change the mode without touching any field.
                if (value == ModeState.Add || value == ModeState.Empty)
                {
                    string doctor = IDoctor;
                    Clear();
                    IDoctor = doctor;
                }
                state = value;
            }
        }
        /// <summary>
        /// 病历类型：1初诊，2及以上为第几次就诊
        /// </summary>
        public string TypeCode = "1";

        /// <summary>
        /// Two stores with the same calls; every data method picks gMedicalRecordsBLL when the
        /// current patient's IsServer is true, otherwise medicalRecordsBLL.
        /// </summary>
        private MedicalRecordsBLL medicalRecordsBLL = new MedicalRecordsBLL();
        private GMedicalRecordsBLL gMedicalRecordsBLL = new GMedicalRecordsBLL();
        /// <summary>
        /// "0" marks a record that has not been saved yet; Save replaces it with a generated ID and
        /// SaveMemo does nothing while it holds.
        /// </summary>
        private string mid = "0";
        /// <summary>
        /// Relative to Application.StartupPath, for example MRPicture\name.jpg; empty means no
        /// picture.
        /// </summary>
        private string mrPicturePath = "";

        #region 组件定义
        public TextBox cboSubject;
        public TextBox txtPrescriptionDoctor;
        private DateTimePicker dtpVisitDate;
        private Label lblRecordType;
        private CheckBox chkShared;
        private Button btnPicture;
        private TextBox txtChiefComplaint;
        private TextBox txtPresentIllnessHistory;
        private TextBox txtPastHistory;
        private TextBox txtPersonalHistory;
        private TextBox txtFamillyHistory;
        private TextBox txtMenorrheaChildbearingHistory;
        private TextBox txtPhysicalExamination;
        private TextBox txtLaboratoryFindings;
        private ComboxChsCode txtClinicalDiagnosis;
        private TextBox txtTherapeuticObservations;
        private TextBox txtExplain;
        /// <summary>
        /// Running y coordinate for the next row while the layout is built; afterwards it is the
        /// bottom edge of the picture button area.
        /// </summary>
        private int bottom = 0;
        #endregion

        public MedicalRecordsEdit()
        {
            InitializeComponent();
        }

        #region 属性
        public string IDoctor { get { return txtPrescriptionDoctor.Text; } set { txtPrescriptionDoctor.Text = value; } }
        public string ISubject { get { return cboSubject.Text; } set { cboSubject.Text = value; } }
        public string IChiefComplaint { get { return txtChiefComplaint.Text; } set { txtChiefComplaint.Text = value; } }
        public string IPresentIllnessHistory { get { return txtPresentIllnessHistory.Text; } set { txtPresentIllnessHistory.Text = value; } }
        public string IPastHistory { get { return txtPastHistory.Text; } set { txtPastHistory.Text = value; } }
        public string IPersonalHistory { get { return txtPersonalHistory.Text; } set { txtPersonalHistory.Text = value; } }
        public string IFamillyHistory { get { return txtFamillyHistory.Text; } set { txtFamillyHistory.Text = value; } }
        public string IMenorrheaChildbearingHistory { get { return txtMenorrheaChildbearingHistory.Text; } set { txtMenorrheaChildbearingHistory.Text = value; } }
        public string IPhysicalExamination { get { return txtPhysicalExamination.Text; } set { txtPhysicalExamination.Text = value; } }
        public string ILaboratoryFindings { get { return txtLaboratoryFindings.Text; } set { txtLaboratoryFindings.Text = value; } }
        public string ITherapeuticObservations { get { return txtTherapeuticObservations.Text; } set { txtTherapeuticObservations.Text = value; } }
        public string IClinicalDiagnosis { get { return txtClinicalDiagnosis.Text; } set { txtClinicalDiagnosis.Text = value; } }
        #endregion

        #region 公共方法
        /// <summary>
        /// Every AddField box starts at x 80 and is 480 wide, so the last box's right edge is 560
        /// and the result is 580.
        /// </summary>
        public int GetWidth()
        {
            return txtExplain.Right + 20;
        }

        /// <summary>
        /// With the fixed field heights, bottom ends at 520 after the picture button, so this
        /// returns 540, the same height InitializeComponent gives the control.
        /// </summary>
        public int GetHeight()
        {
            return bottom + 20;
        }

        /// <summary>
        /// 加载字典
        /// </summary>
        public void InitLoad()
        {
            // Must run after construction, once the dictionary source can be used by the diagnosis
            // box.
            txtClinicalDiagnosis.IllNameSource = IllNameSourceType.疾病编码;
        }

        /// <summary>
        /// 打开当前患者的病历：选中的病历，或新建初诊/复诊
        /// </summary>
        public void Open()
        {
            PaientPass patient = UserLogin.CurrentPatient;
            Clear();
            // No saved patient: fields were already cleared above, and the control becomes
            // NotOpen.
            if (string.IsNullOrEmpty(patient.PaientID) || patient.PaientID == "0")
            {
                State = ModeState.NotOpen;
                return;
            }
            DataTable records = patient.IsServer
                ? gMedicalRecordsBLL.GetMedicalRecordsShared(patient.PaientID, UserLogin.MdcUserName)
                : medicalRecordsBLL.GetMedicalRecordsShared(patient.PaientID, UserLogin.MdcUserName);
            // Looks for the exact record the patient points at, by MID and visit number; single
            // quotes are doubled for the DataTable filter syntax, and MedicalType must convert to
            // an integer.
            DataRow[] current = records.Select(string.Format("MID='{0}' and RecordType={1}",
                patient.MedicalRecordID.Replace("'", "''"), Convert.ToInt32(patient.MedicalType)));
            DateTime visitDate;
            // Fallback only when no exact match exists and the patient has no saved record ID:
            // take any record whose visit date falls on the same calendar day as the patient's
            // parsed VisitDate.
            if (current.Length == 0 && patient.MedicalRecordID == "0" && DateTime.TryParse(patient.VisitDate, out visitDate))
            {
                // 就诊当天已有的病历
                current = Array.FindAll(records.Select(), row => Convert.ToDateTime(row["VisitDate"]).Date == visitDate.Date);
            }
            if (current.Length > 0)
            {
                // ShowData leaves the state at Add or Edit; setting Default afterwards marks the
                // loaded record as unchanged.
                ShowData(ToMedicalRecords(current[0]));
                State = ModeState.Default;
            }
            else if (patient.MedicalRecordID == "0" && State != ModeState.Add && State != ModeState.Empty && records.Rows.Count > 0)
            {
                ShowData(ToMedicalRecords(records.Rows[0]));
                State = ModeState.Default;
            }
            else if (records.Rows.Count > 0)
            {
                AppointmentOnly();
            }
            else
            {
                InitialVisit();
            }
        }

        /// <summary>
        /// 新建初诊病历
        /// </summary>
        public void InitialVisit()
        {
            // Field text is kept; only the MID, the type and the label are reset.
            mid = "0";
            SetRecordType(1);
            state = ModeState.Add;
        }

        /// <summary>
        /// 新建复诊病历：接续患者最近一份病历
        /// </summary>
        public void AppointmentOnly()
        {
            PaientPass patient = UserLogin.CurrentPatient;
            DataTable records = patient.IsServer
                ? gMedicalRecordsBLL.GetMedicalRecordsShared(patient.PaientID, UserLogin.MdcUserName)
                : medicalRecordsBLL.GetMedicalRecordsShared(patient.PaientID, UserLogin.MdcUserName);
            // Records may have been removed since Open queried them; with none left, an initial
            // visit is prepared instead.
            if (records.Rows.Count == 0)
            {
                InitialVisit();
                return;
            }
            // The follow-up reuses the first row's MID and numbers itself one above the highest
            // RecordType under that MID. For example, rows with types 1, 2 and 3 give 4, shown as
            // 复诊（第4次）; starting at 1 makes the result at least 2.
            mid = records.Rows[0]["MID"].ToString();
            int recordType = 1;
            foreach (DataRow row in records.Select(string.Format("MID='{0}'", mid.Replace("'", "''"))))
            {
                recordType = Math.Max(recordType, Convert.ToInt32(row["RecordType"]));
            }
            SetRecordType(recordType + 1);
            state = ModeState.Add;
        }

        /// <summary>
        /// 显示病历（如取单的病历）：已保存的病历按编辑过的整份保存
        /// </summary>
        public void ShowData(MedicalRecords record)
        {
            // Setting the boxes below fires TextChanged, which turns Default into Edit; the last
            // line fixes the mode anyway, as Add for an unsaved MID and Edit otherwise.
            mid = record.MID;
            SetRecordType(record.RecordType);
            dtpVisitDate.Value = record.VisitDate;
            cboSubject.Text = record.Subject;
            txtPrescriptionDoctor.Text = record.Doctor;
            txtChiefComplaint.Text = record.ChiefComplaint;
            txtPresentIllnessHistory.Text = record.PresentIllnessHistory;
            txtPastHistory.Text = record.PastHistory;
            txtPersonalHistory.Text = record.PersonalHistory;
            txtFamillyHistory.Text = record.FamillyHistory;
            txtMenorrheaChildbearingHistory.Text = record.MenorrheaChildbearingHistory;
            txtPhysicalExamination.Text = record.PhysicalExamination;
            txtLaboratoryFindings.Text = record.LaboratoryFindings;
            txtClinicalDiagnosis.Text = record.ClinicalDiagnosis;
            txtTherapeuticObservations.Text = record.TherapeuticObservations;
            txtExplain.Text = record.Explain;
            chkShared.Checked = record.Shared == 1;
            mrPicturePath = record.MRPicturePath;
            state = mid == "0" ? ModeState.Add : ModeState.Edit;
        }

        /// <summary>
        /// 由病历模板填写病历
        /// </summary>
        public void ShowMedicalRecordsData(TreeNode node)
        {
            // The node's Tag must hold the template ID as text; int.Parse throws on a non-numeric
            // value. An empty Tag or an empty result leaves the form unchanged.
            string id = node == null ? null : node.Tag as string;
            if (string.IsNullOrEmpty(id)) return;
            DataTable dt = new MedicalMoubleRecordsBLL().GetMedicalMoubleRecords(int.Parse(id));
            if (dt.Rows.Count == 0) return;
            DataRow row = dt.Rows[0];
            // Only the clinical fields are overwritten; subject, doctor, visit date, visit number,
            // sharing flag and picture stay as they were.
            txtChiefComplaint.Text = row["ChiefComplaint"].ToString();
            txtPresentIllnessHistory.Text = row["PresentIllnessHistory"].ToString();
            txtPastHistory.Text = row["PastHistory"].ToString();
            txtPersonalHistory.Text = row["PersonalHistory"].ToString();
            txtFamillyHistory.Text = row["FamillyHistory"].ToString();
            txtMenorrheaChildbearingHistory.Text = row["MenorrheaChildbearingHistory"].ToString();
            txtPhysicalExamination.Text = row["PhysicalExamination"].ToString();
            txtLaboratoryFindings.Text = row["LaboratoryFindings"].ToString();
            txtClinicalDiagnosis.Text = row["ClinicalDiagnosis"].ToString();
            txtTherapeuticObservations.Text = row["TherapeuticObservations"].ToString();
            txtExplain.Text = row["Explain"].ToString();
        }

        /// <summary>
        /// 界面数据转为病历
        /// </summary>
        public MedicalRecords ToUIMedicalRecords()
        {
            // The MID may still be "0" here; Save replaces it before writing.
            MedicalRecords record = new MedicalRecords();
            record.PID = UserLogin.CurrentPatient.PaientID;
            record.MID = mid;
            record.RecordType = Convert.ToInt32(TypeCode);
            record.VisitDate = dtpVisitDate.Value;
            record.Subject = cboSubject.Text;
            record.Doctor = txtPrescriptionDoctor.Text;
            record.ChiefComplaint = txtChiefComplaint.Text;
            record.PresentIllnessHistory = txtPresentIllnessHistory.Text;
            record.PastHistory = txtPastHistory.Text;
            record.PersonalHistory = txtPersonalHistory.Text;
            record.FamillyHistory = txtFamillyHistory.Text;
            record.MenorrheaChildbearingHistory = txtMenorrheaChildbearingHistory.Text;
            record.PhysicalExamination = txtPhysicalExamination.Text;
            record.LaboratoryFindings = txtLaboratoryFindings.Text;
            record.ClinicalDiagnosis = txtClinicalDiagnosis.Text;
            record.TherapeuticObservations = txtTherapeuticObservations.Text;
            record.Explain = txtExplain.Text;
            record.Shared = chkShared.Checked ? 1 : 0;
            record.MRPicturePath = mrPicturePath;
            return record;
        }

        /// <summary>
        /// 保存病历
        /// </summary>
        public bool Save()
        {
            PaientPass patient = UserLogin.CurrentPatient;
            // A record can only belong to a patient whose basic data has been saved, so an unsaved
            // patient stops here with a warning.
            if (string.IsNullOrEmpty(patient.PaientID) || patient.PaientID == "0")
            {
                MessageBox.Show("请先保存患者基本资料。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            MedicalRecords record = ToUIMedicalRecords();
            if (string.IsNullOrEmpty(record.MID) || record.MID == "0")
            {
                // The ID prefix is B, the date as yyMMdd, and the user ID as two digits; user 7
                // gives B plus the date plus 07, and a negative user ID gives 00. The chosen store
                // completes the ID from this prefix.
                string preID = "B" + DateTime.Now.ToString("yyMMdd") + (UserLogin.MdcUserID > -1 ? UserLogin.MdcUserID.ToString("00") : "00");
                record.MID = patient.IsServer ? gMedicalRecordsBLL.GetNewID(preID) : medicalRecordsBLL.GetNewID(preID);
            }
            if (patient.IsServer)
            {
                // Upsert keyed on patient, MID and visit number, so a follow-up under an existing
                // MID with a new number becomes a new row.
                if (gMedicalRecordsBLL.IsExistMedicalRecords(record.PID, record.MID, record.RecordType)) gMedicalRecordsBLL.Update(record);
                else gMedicalRecordsBLL.Insert(record);
            }
            else
            {
                if (medicalRecordsBLL.IsExistMedicalRecords(record.PID, record.MID, record.RecordType)) medicalRecordsBLL.Update(record);
                else medicalRecordsBLL.Insert(record);
            }
            // Writing the ID, type and date back to the patient lets the next Open find this exact
            // record through its MID and type filter.
            mid = record.MID;
            patient.MedicalRecordID = record.MID;
            patient.MedicalType = TypeCode;
            patient.VisitDate = record.VisitDate.ToString("yyyy-MM-dd");
            UserLogin.SaveSate.MedicalRecords = true;
            // Default does not trigger the clearing in the setter, so the saved text stays on
            // screen.
            State = ModeState.Default;
            return true;
        }

        /// <summary>
        /// 只保存说明
        /// </summary>
        public void SaveMemo()
        {
            // Only the explanation text is written back, and only for a record that already
            // exists.
            if (mid == "0") return;
            if (UserLogin.CurrentPatient.IsServer)
                gMedicalRecordsBLL.Update(UserLogin.CurrentPatient.PaientID, mid, Convert.ToInt32(TypeCode), txtExplain.Text);
            else
                medicalRecordsBLL.Update(UserLogin.CurrentPatient.PaientID, mid, Convert.ToInt32(TypeCode), txtExplain.Text);
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            // Only direct children are visited; labels, the check box and the date picker are
            // reset separately or left alone. The mode is not changed.
            foreach (Control ctrl in this.Controls)
            {
                if (ctrl is TextBox || ctrl is ComboxChsCode) ctrl.Text = "";
            }
            dtpVisitDate.Value = DateTime.Now;
            chkShared.Checked = false;
            mid = "0";
            mrPicturePath = "";
            SetRecordType(1);
        }
        #endregion

        #region 私有方法
        private void SetRecordType(int recordType)
        {
            TypeCode = recordType.ToString();
            // Values below 2 show 初诊; 3, for example, shows 复诊（第3次）.
            lblRecordType.Text = recordType < 2 ? "初诊" : string.Format("复诊（第{0}次）", recordType);
        }

        private static MedicalRecords ToMedicalRecords(DataRow row)
        {
            MedicalRecords record = new MedicalRecords();
            record.PID = row["PID"].ToString();
            record.MID = row["MID"].ToString();
            record.RecordType = Convert.ToInt32(row["RecordType"]);
            record.VisitDate = Convert.ToDateTime(row["VisitDate"]);
            record.Subject = row["Subject"].ToString();
            record.Doctor = row["Doctor"].ToString();
            record.ChiefComplaint = row["ChiefComplaint"].ToString();
            record.PresentIllnessHistory = row["PresentIllnessHistory"].ToString();
            record.PastHistory = row["PastHistory"].ToString();
            record.PersonalHistory = row["PersonalHistory"].ToString();
            record.FamillyHistory = row["FamillyHistory"].ToString();
            record.MenorrheaChildbearingHistory = row["MenorrheaChildbearingHistory"].ToString();
            record.PhysicalExamination = row["PhysicalExamination"].ToString();
            record.LaboratoryFindings = row["LaboratoryFindings"].ToString();
            record.ClinicalDiagnosis = row["ClinicalDiagnosis"].ToString();
            record.TherapeuticObservations = row["TherapeuticObservations"].ToString();
            record.Explain = row["Explain"].ToString();
            // A null Shared column counts as not shared; the text columns go through ToString.
            record.Shared = row["Shared"] is DBNull ? 0 : Convert.ToInt32(row["Shared"]);
            record.MRPicturePath = row["MRPicturePath"].ToString();
            return record;
        }
        #endregion

        #region 事件处理程序
        private void Item_Enter(object sender, EventArgs e)
        {
            if (ItemEnter != null)
            {
                // Only AddField boxes are wired to this handler, so the Tag is always their
                // caption.
                ItemEnter(((Control)sender).Tag as string);
            }
        }

        private void Item_TextChanged(object sender, EventArgs e)
        {
            // Only Default moves to Edit; a record in Add keeps Add so that it is still saved as
            // new.
            if (State == ModeState.Default) State = ModeState.Edit;
        }

        private void btnPicture_Click(object sender, EventArgs e)
        {
            try
            {
                // With no picture the combined path is the startup folder itself, File.Exists is
                // false, and the dialog opens empty.
                string file = Path.Combine(Application.StartupPath, mrPicturePath);
                Image image = File.Exists(file) ? Image.FromFile(file) : null;
                AddMRPictureFrm frm = new AddMRPictureFrm(image);
                // Cancelling leaves the path and the mode untouched.
                if (frm.ShowDialog() != DialogResult.OK) return;
                if (State == ModeState.Default) State = ModeState.Edit;
                // Confirming with no image removes the link from the record; the file already on
                // disk is not deleted.
                if (frm.SelectImage == null)
                {
                    mrPicturePath = "";
                    return;
                }
                string dir = Path.Combine(Application.StartupPath, PICTURE_DIR);
                Directory.CreateDirectory(dir);
                // The name joins patient ID, MID, visit number and a timestamp, so each save makes
                // a new file; MID is "0" for a record not yet saved.
                string path = Path.Combine(dir, string.Format("{0}_{1}_{2}_{3}.jpg", UserLogin.CurrentPatient.PaientID, mid, TypeCode, DateTime.Now.ToString("yyMMddHHmmss")));
                frm.SelectImage.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
                // Only the relative path is stored, and it reaches the database through
                // ToUIMedicalRecords on the next Save.
                mrPicturePath = Path.Combine(PICTURE_DIR, Path.GetFileName(path));
            }
            catch (Exception ex)
            {
                // If the image cannot be loaded or written, the message is shown and mrPicturePath
                // keeps its earlier value.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// Places the caption at x 10 and the box at x 80 on the current row, then moves down by
        /// the box height plus a 6-pixel gap. For example, the chief complaint at 40 with height 21
        /// puts the next row at 67. A TextBox taller than one line becomes multiline with a
        /// vertical scroll bar.
        /// </summary>
        private T AddField<T>(T box, string item, string name, int height) where T : Control
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Text = item;
            label.Location = new Point(10, bottom + 3);
            this.Controls.Add(label);
            box.Name = name;
            box.Tag = item;
            box.Location = new Point(80, bottom);
            box.Size = new Size(480, height);
            box.Enter += new EventHandler(Item_Enter);
            box.TextChanged += new EventHandler(Item_TextChanged);
            TextBox text = box as TextBox;
            if (text != null && height > 21)
            {
                text.Multiline = true;
                text.ScrollBars = ScrollBars.Vertical;
            }
            this.Controls.Add(box);
            bottom += height + 6;
            return box;
        }

        /// <summary>
        /// The header row of subject, doctor, date, type label and sharing box is fixed at y 10,
        /// and the stacked fields start at 40. The closing Clear sets today's date and the 初诊
        /// label, so a new control starts as an empty initial visit.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            Label label = new Label();
            label.AutoSize = true;
            label.Text = "科室";
            label.Location = new Point(10, 13);
            this.Controls.Add(label);
            cboSubject = new TextBox();
            cboSubject.Name = "cboSubject";
            cboSubject.Location = new Point(80, 10);
            cboSubject.Size = new Size(90, 21);
            this.Controls.Add(cboSubject);
            label = new Label();
            label.AutoSize = true;
            label.Text = "医生";
            label.Location = new Point(180, 13);
            this.Controls.Add(label);
            txtPrescriptionDoctor = new TextBox();
            txtPrescriptionDoctor.Name = "txtPrescriptionDoctor";
            txtPrescriptionDoctor.Location = new Point(215, 10);
            txtPrescriptionDoctor.Size = new Size(70, 21);
            this.Controls.Add(txtPrescriptionDoctor);
            dtpVisitDate = new DateTimePicker();
            dtpVisitDate.Name = "dtpVisitDate";
            dtpVisitDate.Location = new Point(295, 10);
            dtpVisitDate.Size = new Size(110, 21);
            this.Controls.Add(dtpVisitDate);
            lblRecordType = new Label();
            lblRecordType.AutoSize = true;
            lblRecordType.Location = new Point(410, 13);
            this.Controls.Add(lblRecordType);
            chkShared = new CheckBox();
            chkShared.Text = "共享";
            chkShared.Location = new Point(500, 10);
            chkShared.Size = new Size(60, 21);
            this.Controls.Add(chkShared);
            bottom = 40;

            txtChiefComplaint = AddField(new TextBox(), "主诉", "txtChiefComplaint", 21);
            txtPresentIllnessHistory = AddField(new TextBox(), "现病史", "txtPresentIllnessHistory", 60);
            txtPastHistory = AddField(new TextBox(), "既往史", "txtPastHistory", 40);
            txtPersonalHistory = AddField(new TextBox(), "个人史", "txtPersonalHistory", 21);
            txtFamillyHistory = AddField(new TextBox(), "家族史", "txtFamillyHistory", 21);
            txtMenorrheaChildbearingHistory = AddField(new TextBox(), "婚育史", "txtMenorrheaChildbearingHistory", 21);
            txtPhysicalExamination = AddField(new TextBox(), "体格检查", "txtPhysicalExamination", 60);
            txtLaboratoryFindings = AddField(new TextBox(), "辅助检查", "txtLaboratoryFindings", 40);
            txtClinicalDiagnosis = AddField(new ComboxChsCode(), "临床诊断", "txtClinicalDiagnosis", 21);
            txtClinicalDiagnosis.MdcType = 'Z';
            txtClinicalDiagnosis.NodeType = "ZD";
            txtTherapeuticObservations = AddField(new TextBox(), "治疗意见", "txtTherapeuticObservations", 40);
            txtExplain = AddField(new TextBox(), "说明", "txtExplain", 40);

            btnPicture = new Button();
            btnPicture.Name = "btnPicture";
            btnPicture.Text = "病历图片";
            btnPicture.Location = new Point(80, bottom);
            btnPicture.Size = new Size(80, 23);
            btnPicture.Click += new EventHandler(btnPicture_Click);
            this.Controls.Add(btnPicture);
            bottom += 29;

            this.Name = "MedicalRecordsEdit";
            this.Size = new Size(580, bottom + 20);
            this.ResumeLayout(false);
            Clear();
        }
        #endregion
    }
}
