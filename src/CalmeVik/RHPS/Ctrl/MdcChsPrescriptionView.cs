/*
 * A WinForms user control for entering, loading, pricing and saving a Chinese-medicine
 * prescription, holding patient details plus up to 36 drug rows. OpenPrescriptionChs fills the
 * form from either the local or the server tables (chosen by UserLogin.CurrentPatient.IsServer)
 * and then puts it in edit or view mode. ToUIChinesePrescription reads the form back into a
 * ChinesePrescription, which SaveChs writes to the local tables and SaveChs_BRIMETEC writes to the
 * server-side "G" tables. Both save paths first resolve or create the patient record, then replace
 * the prescription's medicine lines. SumChsPrescription totals the stock-linked rows and checks
 * stock when Config.IsConnectBRIMETEC is on. Init must run once after construction to wire the
 * page list to OpenPrescriptionChs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using CalmeVik.RHPS.Model;
using CalmeVik.RHPS.BLL;
using CalmeVik.RHPS.Common;
using CalmeVik.RHPS.Facade;

namespace CalmeVik.RHPS.Ctrl
{
    /// <summary>
    /// 中药处方录入界面
    /// </summary>
    public partial class MdcChsPrescriptionView : System.Windows.Forms.UserControl
    {
        #region public 属性
        /// <summary>
        /// Current mode; SumChsPrescription does nothing while this is ModeState.View, so totals
        /// and stock checks only refresh in edit mode.
        /// </summary>
        public ModeState MdcChsPrescriptionModeState = ModeState.Edit;

        public bool IsMdcChs9_18_PRO = false;
        /// <summary>
        /// When true the control works in medical-record mode: Init hides the code lookup controls,
        /// SaveChs leaves UserLogin.CurrentPatient untouched, and OpenPrescriptionChs fills the
        /// record number from the current patient and focuses the first drug row.
        /// </summary>
        public bool IsMedicalRecord_PRO = false;
        /// <summary>
        /// Default prescribing doctor put on a prescription that has no stored row, unless
        /// Config.IsConnectBRIMETEC is on, in which case the logged-in user's name is used instead.
        /// </summary>
        public string PrescriptionDoctor_PRO = "";
        public string SubjectType_PRO = "";
        public string MoubleMdc_PRO = "";

        /// <summary>
        /// Read only once, by the constructor, to seed numAmount; changing it after construction
        /// does not update the control.
        /// </summary>
        public int MdcChsAmount = 2;
        /// <summary>
        /// Copied by the constructor into MdcChsPrescriptionRow.UnitCount, which is reached through
        /// the type name and so is static and shared by every row instance.
        /// </summary>
        public int MdcChsUseCount = 10;
        public int EffectDay = 3;

        /// <summary>
        /// 检查18反9畏的对象
        /// </summary>
        private ChsContraindication check1819 = new ChsContraindication();

        #endregion

        #region private 属性
        private System.ComponentModel.IContainer components = null;
        private bool IsOneTime = false;
        private CalmeVik.RHPS.BLL.MdcChsRoomBLL mdcChsRoomBLL = new CalmeVik.RHPS.BLL.MdcChsRoomBLL();
        private CalmeVik.RHPS.BLL.ChsFormulaeBLL chsFormulaeBLL = new CalmeVik.RHPS.BLL.ChsFormulaeBLL();
        private CalmeVik.RHPS.BLL.PatientInfoBLL patientInfoBLL = new CalmeVik.RHPS.BLL.PatientInfoBLL();
        private CalmeVik.RHPS.BLL.GPatientInfoBLL gPatientInfoBLL = new CalmeVik.RHPS.BLL.GPatientInfoBLL();
        /// <summary>
        /// Local prescription tables; the G-prefixed BLL on the next line serves the same role for
        /// server data, and each read picks between them with UserLogin.CurrentPatient.IsServer.
        /// </summary>
        private CalmeVik.RHPS.BLL.PrescriptionInfoBLL prescriptionInfoBLL = new CalmeVik.RHPS.BLL.PrescriptionInfoBLL();
        private CalmeVik.RHPS.BLL.GPrescriptionInfoBLL gPrescriptionInfoBLL = new CalmeVik.RHPS.BLL.GPrescriptionInfoBLL();
        private CalmeVik.RHPS.BLL.BaseInfoBLL baseInfoBLL = new CalmeVik.RHPS.BLL.BaseInfoBLL();

        private CalmeVik.RHPS.Facade.MainFCD mainFCD = new CalmeVik.RHPS.Facade.MainFCD();
        #endregion

        #region  事件
        /// <summary>
        /// 处方行的Enter事件
        /// </summary>
        public event MdcPrescriptionRowEnter PrescriptionRowEnter
        {
            // Subscriptions go straight into and out of the delegate x.
            add { x += value; }
            remove { x -= value; }
        }
        /// <summary>
        /// 处方行的Add事件
        /// </summary>
        public event MdcAddPrescriptionHandler PrescriptionAdd
        {
            // Subscriptions go straight into and out of the delegate y.
            add { y += value; }
            remove { y -= value; }
        }

        #endregion

        #region 初始化
        /// <summary>
        /// 获取界面宽度
        /// </summary>
        /// <returns></returns>
        public int GetWidth()
        {
            // Width reaches the right edge of the prescription-type combo box, which is taken to
            // be the right-most control, plus a 10 pixel margin.
            return cboChsPrescriptionType.Left + cboChsPrescriptionType.Width + 10;
        }
        /// <summary>
        /// 获取界面高度
        /// </summary>
        /// <returns></returns>
        public int GetHeight()
        {
            // Height reaches the bottom of the sender-druggist box, taken as the lowest control,
            // plus a 10 pixel margin.
            return txtChsSendDruggist.Top + txtChsSendDruggist.Height + 10;
        }
        /// <summary>
        /// 焦点移到第一行药品
        /// </summary>
        public void FocusMdc()
        {
            // Pending window messages are processed first so that layout or visibility changes
            // queued before this call take effect before focus moves.
            Application.DoEvents();
            mdcChsPrescriptionRow1.Focus();
        }
        /// <summary>
        /// 构造函数

        /// </summary>

        public MdcChsPrescriptionView()
        {
            InitializeComponent();
            // Field initializers run before the constructor body, so this uses the default of 2
            // unless the initializer itself is changed.
            numAmount.Value = MdcChsAmount;
            MdcChsPrescriptionRow.UnitCount = MdcChsUseCount;
           

        }

        /// <summary>
        ///初始化
        /// </summary>
        public void InitLoad()
        {
            // Ethnicity list: "汉族" is always added first, then every Name from the base-info table
            // of kind 'C' with code "MZ"; Init repeats the same fill.
            string[] nation = Tool.ToDataTableArrary(baseInfoBLL.GetBaseInfos('C', "MZ"), "Name");
            cboChsNation.Items.Clear();
            cboChsNation.Items.Add("汉族");
            cboChsNation.Items.AddRange(nation);
        }
        /// <summary>
        /// 刷新节点
        /// </summary>
        /// <param name="sujectChsRoot"></param>
        public void RefreshNode(TreeNode sujectChsRoot)
        {
            // The combo box is bound to the child nodes of the given tree node, shows each node's
            // Text, and starts with empty text so no subject appears chosen.
            cboChsSubject.DataSource = sujectChsRoot.Nodes;
            cboChsSubject.DisplayMember = "Text";
            cboChsSubject.Text = "";
        }
        /// <summary>
        /// 初始化界面，需要在实例化后马上调用该方法
        /// </summary>
        public void Init()
        {
            lblMdcChsChsCodeMsg.Visible = false;
            txtMdcChsChsCode.Visible = false;
            cboMdcChsChsCode.Visible = false;
            // The chinese-code lookup label, text box and combo box appear only when the login
            // database type contains "HisComputers" and the control is not in medical-record mode;
            // otherwise they stay hidden.
            if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)
            {
                if (!IsMedicalRecord_PRO)
                {
                    lblMdcChsChsCodeMsg.Visible = true;
                    txtMdcChsChsCode.Visible = true;
                    cboMdcChsChsCode.Visible = true;
                }
            }
            cboChsCodeFormulae.Items.Clear();
            // The formula list is reset to the single ITEM_DEFAULT entry with empty display text.
            cboChsCodeFormulae.Items.Add(ITEM_DEFAULT);
            cboChsCodeFormulae.Text = "";

            string[] nation = Tool.ToDataTableArrary(baseInfoBLL.GetBaseInfos('C', "MZ"), "Name");
            cboChsNation.Items.Clear();
            cboChsNation.Items.Add("汉族");
            cboChsNation.Items.AddRange(nation);

            pagePrescription2.IsMedicalRecord = IsMedicalRecord_PRO;
            // Opening a page in pagePrescription2 loads that prescription through
            // OpenPrescriptionChs; each call to Init adds one more subscription.
            pagePrescription2.OpenPage += new PagePrescription.OpenPageHandler(PagePrescription_OpenPage);
        }
        /// <summary>
        /// 保存处方
        /// </summary>
        /// <param name="prescrip"></param>

        public void SaveChs(ChinesePrescription prescrip)
        {
            // Passing an empty patient ID makes SaveChs generate a new one when no patient is
            // shown.
            SaveChs(prescrip, "");
        }
        /// <summary>
        /// Saves the patient and prescription to the local tables. Patient ID comes from
        /// lblPatientID when it holds a real value, else from patientID, else from a generated ID.
        /// The prescription header is updated or inserted and its medicine lines are fully
        /// replaced. Medicine objects in prescrip are changed in place.
        /// </summary>
        public void SaveChs(ChinesePrescription prescrip, string patientID)
        {

            PatientInfo patient = ToPrescriptionPatientInfo(prescrip);
            PrescriptionInfo prescripInfo = ToPrescriptionPrescriptionInfo(prescrip);

            string iD;

            // A label value of "0" or empty means no patient is attached to the form yet.
            if (lblPatientID.Text.Equals("0") | (string.IsNullOrEmpty(lblPatientID.Text)))
            {

                if (string.IsNullOrEmpty(patientID))
                {
                    // Seed for a new patient ID: six date digits, a "0", then the user ID padded
                    // to at least two digits, so user 7 gives "07" and user 123 keeps all three
                    // digits; GetNewID builds the final unique ID from this prefix.
                    iD = System.DateTime.Now.ToString("yyMMdd") + "0";
                    if (UserLogin.UserID > -1)
                    {
                        iD += UserLogin.UserID.ToString("00");
                    }
                    else
                    {
                        iD += "00";
                    }

                    patient.ID = patientInfoBLL.GetNewID(iD);
                }
                else
                {
                    patient.ID = patientID;
                }
                prescripInfo.PatientID = patient.ID;
                patientInfoBLL.Insert(patient);
            }
            else
            {
                // A patient ID on the form is used even if no such record exists, in which case
                // the patient is inserted under that ID instead of updated.
                patient.ID = lblPatientID.Text;
                if (patientInfoBLL.IsExistPatientInfo(patient.ID))
                {
                    prescripInfo.PatientID = patient.ID;
                    patientInfoBLL.Update(patient);
                }
                else
                {
                    prescripInfo.PatientID = patient.ID;
                    patientInfoBLL.Insert(patient);
                }
            }


            PrescriptionChineseMedicineBLL prescriptionchsMdcBLL = new PrescriptionChineseMedicineBLL();
            // An existing prescription keeps its header row but loses all its medicine lines,
            // which the loop below re-inserts, so a save always replaces the whole drug list.
            if (prescriptionInfoBLL.GetPrescriptionInfoByID(prescripInfo.ID).Rows.Count > 0)
            {
                prescriptionInfoBLL.Update(prescripInfo);
                prescriptionchsMdcBLL.Delete(prescripInfo.ID);
            }
            else
            {
                prescriptionInfoBLL.Insert(prescripInfo);
            }
            foreach (ChineseMedicine medicine in prescrip.ChineseMedicineDetail)
            {
                // Rows without a stock link keep their own ID as RelationID before ID is
                // overwritten, so the original row ID is not lost.
                if (string.IsNullOrEmpty(medicine.RelationID))
                {
                    medicine.RelationID = medicine.ID;
                }
                // Every medicine line is keyed by the prescription ID.
                medicine.ID = prescripInfo.ID;

                prescriptionchsMdcBLL.Insert(medicine);
            }
            if (!IsMedicalRecord_PRO)
            {
                UserLogin.CurrentPatient.PaientID = patient.ID;
                // Visit date stored on the current patient is the prescription date as yyyy-MM-dd.
                UserLogin.CurrentPatient.VisitDate = prescripInfo.PrescriptionDate.ToString("yyyy-MM-dd");
            }
            // The page list is reopened so the saved prescription appears in it.
            pagePrescription2.Open();

            btnAddChs.Tag = null;
        }
        /// <summary>
        /// 保存中药处方
        /// </summary>
        /// <param name="prescrip"></param>
        /// <param name="patientID"></param>
        public void SaveChs_BRIMETEC(ChinesePrescription prescrip, out string patientID)
        {
            patientID = "";
            GPatientInfoBLL gPatientInfoBLL = new GPatientInfoBLL();
            PatientInfoG patient = ToPrescriptionPatientInfoG(prescrip);
            PrescriptionInfoG prescripInfo = ToPrescriptionPrescriptionInfoG(prescrip);

            GPrescriptionInfoBLL gprescriptionInfoBLL = new GPrescriptionInfoBLL();
            GPrescriptionChineseMedicineBLL gprescriptionchsMdcBLL = new GPrescriptionChineseMedicineBLL();

            if (lblPatientID.Text.Equals("0") | (string.IsNullOrEmpty(lblPatientID.Text)))
            {
                if (!string.IsNullOrEmpty(patient.PersonID))
                {
                    DataTable dt = gPatientInfoBLL.GetPatientInfoByPID(patient.PersonID);
                    if (dt.Rows.Count > 0)
                    {
                        // Reuse needs both the person ID and the exact name to match; a person ID
                        // match with a different name falls through to creating a new patient.
                        if (dt.Rows[0]["Name"].ToString() == patient.Name)
                        {
                            lblPatientID.Text = patientID = dt.Rows[0]["ID"].ToString();
                            patientID = patient.ID = patientID;
                        }
                    }
                }
            }
            if (lblPatientID.Text.Equals("0") | (string.IsNullOrEmpty(lblPatientID.Text)))
            {
                string iD = System.DateTime.Now.ToString("yyMMdd") + "0";
                if (UserLogin.UserID > -1)
                {
                    iD += UserLogin.UserID.ToString("00");
                }
                else
                {
                    iD += "00";
                }
                PatientInfoBLL patientBLL = new PatientInfoBLL();
                // A new ID is first drawn from the local patient table and, only if the server
                // table already has that ID, drawn again from the server table with the same
                // prefix.
                string id = patientBLL.GetNewID(iD);
                if (gPatientInfoBLL.IsExistID(id))
                {
                    id = gPatientInfoBLL.GetNewID(iD);
                }
                patientID = patient.ID = id;
                prescripInfo.PatientID = patient.ID;

                gPatientInfoBLL.Insert(patient);
            }
            else
            {
                patientID = patient.ID = lblPatientID.Text;
                prescripInfo.PatientID = patient.ID;
                if (gPatientInfoBLL.IsExistID(prescripInfo.PatientID))
                {
                    gPatientInfoBLL.Update(patient);
                }
                else
                {
                    gPatientInfoBLL.Insert(patient);
                }
            }

            // As in SaveChs, an existing server prescription is updated and its medicine lines
            // deleted before all current lines are inserted again.
            if (gprescriptionInfoBLL.GetPrescriptionInfoByID(prescripInfo.ID).Rows.Count > 0)
            {
                gprescriptionInfoBLL.Update(prescripInfo);
                gprescriptionchsMdcBLL.Delete(prescripInfo.ID);
            }
            else
            {
                gprescriptionInfoBLL.Insert(prescripInfo);
            }

            foreach (ChineseMedicine medicine in prescrip.ChineseMedicineDetail)
            {
                // Unlike SaveChs, RelationID is always overwritten with the row's ID here, even
                // when the row had a stock link.
                medicine.RelationID = medicine.ID;
                medicine.ID = prescripInfo.ID;
                int count = gprescriptionchsMdcBLL.Insert(medicine);
                // An insert reporting fewer than one affected row is tried once more after a 100
                // millisecond pause.
                if (count < 1)
                {
                    Thread.Sleep(100);
                    gprescriptionchsMdcBLL.Insert(medicine);
                }
            }
        }
        /// <summary>
        /// 当前中药信息列表
        /// </summary>
        /// <returns></returns>
        public List<ChineseMedicine> ToUIChineseMedicineList()
        {
            List<ChineseMedicine> mdcChsList = new List<ChineseMedicine>();
            // Rows are found by name, mdcChsPrescriptionRow1 to mdcChsPrescriptionRow36, as direct
            // children of this control; i runs 1 to 36.
            for (int i = 1; i < 37; i++)
            {
                string controlName = "mdcChsPrescriptionRow" + i;
                MdcChsPrescriptionRow mdcRow = (MdcChsPrescriptionRow)Controls[controlName];
                if (!string.IsNullOrEmpty(mdcRow.NameMdc))
                {
                    ChineseMedicine mdcInfo = new ChineseMedicine();
                    mdcInfo.DrugName = mdcRow.NameMdc;
                    mdcInfo.Count = mdcRow.Count;
                    mdcInfo.Unit = mdcRow.Unit;
                    mdcInfo.Usage = mdcRow.UseWay;
                    mdcInfo.ID = mdcRow.ID;
                    mdcInfo.RelationID = mdcRow.RelationID;
                    mdcInfo.InPrice = mdcRow.InPrice;
                    mdcInfo.OutPrice = mdcRow.OutPrice;
                    mdcInfo.PriceCode = mdcRow.PriceCode;
                    mdcInfo.UnitCode = mdcRow.UnitCode;
                    mdcInfo.InStorageDate = mdcRow.InStorageDate;
                    mdcChsList.Add(mdcInfo);
                }
            }
            return mdcChsList;
        }
        /// <summary>
        /// 打开处方页
        /// </summary>
        /// <param name="id"></param>
        private void PagePrescription_OpenPage(string id)
        {
            OpenPrescriptionChs(id);
        }
        /// <summary>
        /// 显示会员信息
        /// </summary>
        /// <param name="member"></param>
        public void ShowMemberPrescriptionChs(DataTable member)
        {
            // Only the first row of the member table is used; an empty table leaves the form
            // unchanged.
            if (member.Rows.Count > 0)
            {
                System.Data.DataRow row = member.Rows[0];

                txtChsAddress.Text = row["Address"].ToString();

                if (!(row["Birthday"].ToString().Equals("")))
                {
                    // Age is the year difference, less one if this year's birthday has not come
                    // yet; someone whose birth year is 30 years back but whose birthday is next
                    // month gets 29.
                    System.DateTime birthday = System.DateTime.Parse(row["Birthday"].ToString());
                    int age = System.DateTime.Now.Date.Year - birthday.Year;
                    if (System.DateTime.Now.Date < birthday.Date.AddYears(age)) age--;
                    txtChsAge.Text = Convert.ToString(age);
                    
                }
               
                // The age unit is always set to "岁", even when no birthday was given and the age
                // box keeps its old value.
                cboChsAgeUnit.Text = "岁";
                txtChsName.Text = row["Name"].ToString();
                cboChsSex.Text = row["Sex"].ToString();
                txtChsPersonNo.Text = row["IdentityCard"].ToString();
                txtChsTelephone.Text = row["Telephone"].ToString();                
            }
        }
        /// <summary>
        /// 从界面获取的中药处方
        /// </summary>
        /// <returns></returns>

        public ChinesePrescription ToUIChinesePrescription()
        {
            ChinesePrescription prescrip = new ChinesePrescription();
            prescrip.Address = txtChsAddress.Text;
            // Age joins number and unit as text, so "35" and "岁" give "35岁".
            prescrip.Age = txtChsAge.Text + cboChsAgeUnit.Text;
            prescrip.AllocateDruggist = txtChsAllocationDruggist.Text;
            prescrip.Nation = cboChsNation.Text;
            prescrip.ClinicalDiagnosis = txtChsClinicalDiagnosis.Text;
            prescrip.DruggistSender = txtChsSendDruggist.Text;
            prescrip.FeesType = cboChsPayType.Text;
            prescrip.Formal = txtChsSum.Text;
            prescrip.Telephone = txtChsTelephone.Text;
            prescrip.HealthyID = txtChsHealthyID.Text;
            prescrip.MedicalRecordID = txtChsPatientNo.Text;
            prescrip.Name = txtChsName.Text;
            prescrip.PersonID = txtChsPersonNo.Text;
            prescrip.PrescribingDoctor = txtChsPrescriptionDoctor.Text;
            // The date is passed on as text in the "yyyy年MM月dd日" form, not as a DateTime.
            prescrip.PrescriptionDate = dtpChsPrescriptionDate.Value.ToString("yyyy年MM月dd日");
            prescrip.PrescriptionID = lblChsID.Text;
            prescrip.Remarks = txtChsMemo.Text;
            prescrip.ReviewDoctor = txtChsExamineDoctor.Text;
            prescrip.ReviewDruggist = txtChsCheckDruggist.Text;
            prescrip.Sex = cboChsSex.Text;

            prescrip.SubjectType = cboChsSubject.Text;
            prescrip.Weight = txtChsWeight.Text;
            // Recipes carries the dose count from numAmount, the same multiplier
            // SumChsPrescription applies to prices.
            prescrip.Recipes = numAmount.Value.ToString();
            List<ChineseMedicine> dtMedicine = new List<ChineseMedicine>();
            int i = 1;
            while (i < 37)
            {
                string controlName = "mdcChsPrescriptionRow" + i;
                MdcChsPrescriptionRow mdcRow = (MdcChsPrescriptionRow)Controls[controlName];
                // Named rows with an empty quantity are marked with an error and left out of the
                // result, so the returned list may hold fewer lines than the form shows.
                if (!string.IsNullOrEmpty(mdcRow.NameMdc))
                {
                    if (string.IsNullOrEmpty(mdcRow.Count))
                    {
                        mdcRow.CountErr("未录入数量！");
                    }
                    else
                    {
                        mdcRow.CountDefault();
                        ChineseMedicine medicine = new ChineseMedicine();
                        // DisplayIndex keeps the row position from 1 to 36, so gaps left by empty
                        // rows remain visible in the numbers.
                        medicine.DisplayIndex = i;
                        medicine.DrugName = mdcRow.NameMdc;
                        medicine.Count = mdcRow.Count;
                        medicine.Unit = mdcRow.Unit;
                        medicine.Usage = mdcRow.UseWay;
                        medicine.ID = mdcRow.ID;
                        medicine.RelationID = mdcRow.RelationID;
                        medicine.InPrice = mdcRow.InPrice;
                        medicine.OutPrice = mdcRow.OutPrice;
                        medicine.PriceCode = mdcRow.PriceCode;
                        medicine.UnitCode = mdcRow.UnitCode;
                        medicine.InStorageDate = mdcRow.InStorageDate;
                        dtMedicine.Add(medicine);
                    }
                }
                i++;
            }
            prescrip.ChineseMedicineDetail = dtMedicine;
            return prescrip;
        }

        /// <summary>
        /// 打开中药处方
        /// </summary>
        /// <param name="id"></param>
        public void OpenPrescriptionChs(string id)
        {
            string strId;
            // An empty id starts a new prescription: the current patient is attached and a fresh
            // prescription ID is generated from "ZR", six date digits, "0" and the padded user ID,
            // taken from the server or local table to match IsServer.
            if (string.IsNullOrEmpty(id))
            {
                 lblPatientID.Text = UserLogin.CurrentPatient.PaientID;
                 strId = "ZR" + DateTime.Now.ToString("yyMMdd") + "0";
                if(UserLogin.UserID>-1)
                {
                    strId += UserLogin.UserID.ToString("00");
                } 
                else
                {
                   strId += "00";
                }
               
                if (UserLogin.CurrentPatient.IsServer)
                {
                    lblChsID.Text = gPrescriptionInfoBLL.GetNewID(strId);
                }
                else
                {
                    lblChsID.Text = prescriptionInfoBLL.GetNewID(strId);
                }
                txtChsClinicalDiagnosis.Text = "";

            }
            DataRow row = null;
            // The date defaults to today and is replaced only when a stored prescription row is
            // found.
            dtpChsPrescriptionDate.Value = System.DateTime.Now.Date;
            //加载处方信息
            DataTable dtPrescrip = new DataTable();
            if (UserLogin.CurrentPatient.IsServer)
            {
                dtPrescrip = gPrescriptionInfoBLL.GetPrescriptionInfoByID(id);
            }
            else
            {
                dtPrescrip = prescriptionInfoBLL.GetPrescriptionInfoByID(id);
            }
            txtChsPatientNo.Text = "";
            // A stored header fills the form, including lblChsID and lblPatientID, which then
            // drive the patient and medicine loads below.
            if (dtPrescrip.Rows.Count > 0)
            {

                row = dtPrescrip.Rows[0];

                txtChsAllocationDruggist.Text = row["AllocateDruggist"].ToString();
                txtChsClinicalDiagnosis.Text = row["ClinicalDiagnosis"].ToString();
               
                txtChsSendDruggist.Text = row["DruggistSender"].ToString();
                cboChsPayType.Text = PrescriptionInfo.GetFeesType(row["FeesType"].ToString());

                txtChsSum.Text = row["Formal"].ToString();
                txtChsPatientNo.Text = row["MedicalRecordID"].ToString();
                txtChsPrescriptionDoctor.Text = row["PrescribingDoctor"].ToString();
                dtpChsPrescriptionDate.Value = Convert.ToDateTime(row["PrescriptionDate"]);

                txtChsMemo.Text = row["Remark"].ToString();
                txtChsExamineDoctor.Text = row["ReviewDoctor"].ToString();
                txtChsCheckDruggist.Text = row["ReviewDruggist"].ToString();
                cboChsSubject.Text = row["SubjectType"].ToString();
                // Recipes must convert to a number; it sets the dose count used for totals.
                numAmount.Value = Convert.ToDecimal(row["Recipes"]);
                cboChsPrescriptionType.Text = row["Type"].ToString();
                lblChsID.Text = id;
                lblPatientID.Text = row["PatientID"].ToString();
                
                effectiveDate.SetDate(row["EffectiveCode"].ToString());
            }
            else
            {
                // With no stored header, the prescribing doctor defaults to the logged-in user
                // when Config.IsConnectBRIMETEC is on, else to PrescriptionDoctor_PRO.
                if (Config.IsConnectBRIMETEC)
                {
                    txtChsPrescriptionDoctor.Text = UserLogin.UserName;
                }
                else
                {
                    txtChsPrescriptionDoctor.Text = PrescriptionDoctor_PRO;
                }
            }
            
            if (IsMedicalRecord_PRO)
            {
                // In medical-record mode an empty or "0" record number is replaced by the current
                // patient's.
                if (string.IsNullOrEmpty(txtChsPatientNo.Text) | txtChsPatientNo.Text.Equals("0"))
                {
                    txtChsPatientNo.Text = UserLogin.CurrentPatient.MedicalRecordID;
                }
                mdcChsPrescriptionRow1.Focus();
            }

            // Patient details are read using whatever lblPatientID holds at this point: the stored
            // prescription's patient, or the current patient for a new one.
            DataTable dtPatient =patientInfoBLL.GetPatientInfoByID(lblPatientID.Text) ;
             if (UserLogin.CurrentPatient.IsServer)
            {
                dtPatient = gPatientInfoBLL.GetPatientInfoByID(lblPatientID.Text);
            }
            else
            {
                dtPatient = patientInfoBLL.GetPatientInfoByID(lblPatientID.Text);
            }
            if (dtPatient.Rows.Count > 0)
            {
                row = dtPatient.Rows[0];
                txtChsHealthyID.Text = row["HealthyID"].ToString();
                txtChsAddress.Text = row["Address"].ToString();
                txtChsAge.Text = row["Age"].ToString();
                cboChsAgeUnit.Text = row["AgeUnit"].ToString();
                txtChsName.Text = row["Name"].ToString();
                // The stored Sex value is text parsed as a boolean, where true shows "男" and false
                // shows "女".
                if (Boolean.Parse(row["Sex"].ToString()))
                {
                    cboChsSex.Text = "男";
                }
                else
                {
                    cboChsSex.Text = "女";
                }
                txtChsPersonNo.Text = row["PersonID"].ToString();
                txtChsWeight.Text = row["Weight"].ToString();
                cboChsNation.Text = row["Nation"].ToString();
                txtChsTelephone.Text = row["Telephone"].ToString();
            }
            PrescriptionChineseMedicineBLL prescriptionchsMdcBLL = new PrescriptionChineseMedicineBLL();
            GPrescriptionChineseMedicineBLL gprescriptionchsMdcBLL = new GPrescriptionChineseMedicineBLL();
                DataTable dt = prescriptionchsMdcBLL.GetPrescriptionMedicineByID(id);
            if (UserLogin.CurrentPatient.IsServer)
            {
                 dt = gprescriptionchsMdcBLL.GetPrescriptionMedicineByID(id);
            }
            else
            {
                 dt = prescriptionchsMdcBLL.GetPrescriptionMedicineByID(id);
            }
            // The shared save-state flag reports whether this prescription already has medicine
            // lines.
            if (dt.Rows.Count < 1)
            {
                UserLogin.SaveSate.ChinesePrescription = false;
            }
            else
            {
                UserLogin.SaveSate.ChinesePrescription = true;
            }
            bool newRecord = false;
            if (string.IsNullOrEmpty(id))
            {
                newRecord = true;
            }
            // Under Config.IsConnectBRIMETEC with ConnectVer "多机版本", whether rows are re-priced
            // from stock depends on the server patient and prescription state, not only on whether
            // the prescription is new.
            if (Config.IsConnectBRIMETEC && Config.ConnectVer.Equals("多机版本"))
            {
                newRecord = IsBRIMETECPrescribeState(UserLogin.CurrentPatient.PaientID, id);
            }
            int i = 1;
            // Each of the 36 rows is cleared, then row i takes medicine line i - 1 if there is
            // one; rows past the last line stay empty.
            while (i < 37)
            {
                string controlName = "mdcChsPrescriptionRow" + i;
                MdcChsPrescriptionRow mdcRow = (MdcChsPrescriptionRow)Controls[controlName];
                mdcRow.ClearText();
                if (Config.IsConnectBRIMETEC)
                {
                    mdcRow.IsCheck = newRecord;
                    if (i > dt.Rows.Count)
                    {
                        mdcRow.ClearText();
                    }
                    else
                    {
                        // Checked rows under Config.IsConnectBRIMETEC are re-linked to stock via
                        // GetSell on the stored ID, taking name, unit, prices, stock on hand and
                        // the stock ID as RelationID; the sum box is locked because
                        // SumChsPrescription fills it.
                        if (mdcRow.IsCheck)
                        {
                            txtChsSum.Enabled = false;
                             row = dt.Rows[i - 1];
                            mdcRow.ID = row["ID"].ToString();
                            mdcRow.Count = row["Count"].ToString();

                            mdcRow.UseWay = row["UseWay"].ToString();
                            MdcChsRoomBLL chsRoomBLL = new MdcChsRoomBLL();
                            DataTable dtSell = chsRoomBLL.GetSell(mdcRow.ID);
                            if (dtSell.Rows.Count > 0)
                            {
                                DataRow sellRow = dtSell.Rows[0];
                                mdcRow.NameMdc = sellRow["Name"].ToString();
                                mdcRow.Unit = sellRow["Unit"].ToString();
                                mdcRow.UnitCode = sellRow["UnitCode"].ToString();
                                if (!string.IsNullOrEmpty(sellRow["InPrice"].ToString()))
                                {
                                    mdcRow.InPrice = float.Parse(sellRow["InPrice"].ToString());
                                }
                                // While BRIMETEC_DB.IsPrescribe is set, the sell price is
                                // multiplied by the doctor discount, so a price of 2.0 and a
                                // discount of 0.9 gives 1.8.
                                if (BRIMETEC_DB.IsPrescribe)
                                {
                                    mdcRow.OutPrice = float.Parse(sellRow["OutPrice"].ToString()) * BRIMETEC_DB.MdcChsDoctorDiscount;
                                }
                                else
                                {
                                    mdcRow.OutPrice = float.Parse(sellRow["OutPrice"].ToString());
                                }
                                mdcRow.InStorageDate = Convert.ToDateTime(sellRow["InStorageDate"]);
                                mdcRow.PriceCode = sellRow["PriceCode"].ToString();
                                mdcRow.CurCount = float.Parse(sellRow["Count"].ToString());
                                mdcRow.RelationID = sellRow["ID"].ToString();

                                float chsCount = float.Parse(mdcRow.Count);
                                // Line amounts are quantity times unit price rounded to four
                                // places; 12 units at 0.5 give a sale amount of 6.
                                mdcRow.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(chsCount * mdcRow.OutPrice), 4));
                                mdcRow.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(chsCount * mdcRow.InPrice), 4));
                            }
                            else
                            {
                                // With no stock match the row keeps its stored name and quantity
                                // but gets an empty RelationID, so SumChsPrescription leaves it
                                // out of the totals and flags it with NO_RELATION.
                                mdcRow.RelationID = "";
                                mdcRow.NameMdc = row["Name"].ToString();
                                mdcRow.Count = row["Count"].ToString();
                                mdcRow.Unit = row["Unit"].ToString();
                                mdcRow.UseWay = row["UseWay"].ToString();
                            }
                        }
                        else
                        {
                             row = dt.Rows[i - 1];
                            mdcRow.ID = row["ID"].ToString();
                            mdcRow.RelationID = "";
                            mdcRow.NameMdc = row["Name"].ToString();
                            mdcRow.Count = row["Count"].ToString();
                            mdcRow.Unit = row["Unit"].ToString();
                            mdcRow.UseWay = row["UseWay"].ToString();
                        }
                    }
                }
                else
                {
                    if (i > dt.Rows.Count)
                    {
                        mdcRow.ClearText();
                    }
                    else
                    {

                        // Without Config.IsConnectBRIMETEC no re-pricing happens; a row's existing
                        // IsCheck value only decides whether RelationID is set to the stored ID or
                        // left empty.
                        if (mdcRow.IsCheck)
                        {
                             row = dt.Rows[i - 1];
                            mdcRow.ID = row["ID"].ToString();
                            mdcRow.RelationID = row["ID"].ToString();
                            mdcRow.NameMdc = row["Name"].ToString();
                            mdcRow.Count = row["Count"].ToString();
                            mdcRow.Unit = row["Unit"].ToString();
                            mdcRow.UseWay = row["UseWay"].ToString();
                        }
                        else
                        {
                             row = dt.Rows[i - 1];
                            mdcRow.ID = row["ID"].ToString();
                            mdcRow.RelationID = "";
                            mdcRow.NameMdc = row["Name"].ToString();
                            mdcRow.Count = row["Count"].ToString();
                            mdcRow.Unit = row["Unit"].ToString();
                            mdcRow.UseWay = row["UseWay"].ToString();
                        }
                    }
                }
                i++;
            }
            if (!Config.IsConnectBRIMETEC)
            {
                // Without Config.IsConnectBRIMETEC, only a prescription dated today opens for
                // editing; older ones open read-only.
                if (dtpChsPrescriptionDate.Value.ToString("yyyyMMdd").Equals(DateTime.Now.ToString("yyyyMMdd")))
                {
                    ModeEditMdcChs();
                }
                else
                {
                    ModeViewMdcChs();
                }

            }
            else
            {
                // In "多机版本" an editable state also recalculates totals; otherwise a prescription
                // with medicine lines opens read-only and one without opens for editing. If
                // neither "多机版本" nor BRIMETEC_DB.IsUserPay holds, the mode is left as it was.
                if (Config.ConnectVer.Equals("多机版本"))
                {
                    string patientID = UserLogin.CurrentPatient.PaientID;
                    if (IsBRIMETECPrescribeState(patientID, id))
                    {
                        ModeEditMdcChs();
                        SumChsPrescription();
                    }
                    else
                    {
                        if (dt.Rows.Count > 0)
                        {
                            ModeViewMdcChs();
                        }
                        else
                        {
                            ModeEditMdcChs();
                        }
                    }
                }
                else if (BRIMETEC_DB.IsUserPay)
                {
                    if (dt.Rows.Count > 0)
                    {
                        ModeViewMdcChs();
                    }
                    else
                    {
                        ModeEditMdcChs();
                    }
                }
            }
        }
        /// <summary>
        /// 公立门诊中试
        /// </summary>
        /// <param name="patientID"></param>
        /// <param name="presctipID"></param>
        /// <returns></returns>
        public bool IsBRIMETECPrescribeState(string patientID, string presctipID)
        {
            // Decides whether a server prescription may still be edited. An empty prescription ID
            // is treated as new and editable. Otherwise the server patient's State decides: up to
            // 11 usually allows editing; 12 allows it only while the prescription's IsPrescribe is
            // false; any other state, or no patient row, gives false.
            if (string.IsNullOrEmpty(presctipID))
                return true;
            GPrescriptionInfoBLL gPrescriptionInfoBLL = new GPrescriptionInfoBLL();
            GPatientInfoBLL gPI = new GPatientInfoBLL();
            DataTable dtPI = gPI.GetPatientInfoByID(patientID);
            if (dtPI.Rows.Count > 0)
            {
                int state = int.Parse(dtPI.Rows[0]["State"].ToString());
                // For states up to 11, a login type without "Computers" allows editing outright;
                // "HisComputers" contains "Computers", so it goes on to the IsPrescribe check,
                // while other "Computers" types only need the prescription to exist.
                if (state <= 11)
                {
                    if (UserLogin.LoginDBType.IndexOf("Computers") < 0)
                    {
                        return true;
                    }
                    DataTable dtPrescrip = gPrescriptionInfoBLL.GetPrescriptionInfoByID(presctipID);
                    if (dtPrescrip.Rows.Count > 0)
                    {
                        if (UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)
                        {
                            bool isPrescribe = System.Convert.ToBoolean(dtPrescrip.Rows[0]["IsPrescribe"]);
                            return !isPrescribe;
                        }
                        return true;
                    }
                    return false;
                }
                else if (state == 12)
                {
                    DataTable dtPrescrip = gPrescriptionInfoBLL.GetPrescriptionInfoByID(presctipID);
                    if (dtPrescrip.Rows.Count > 0)
                    {
                        bool isPrescribe = System.Convert.ToBoolean(dtPrescrip.Rows[0]["IsPrescribe"]);
                        return !isPrescribe;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 计算并且显示中药处方的价格
        /// </summary>
        public void SumChsPrescription()
        {
            // Totals are computed only in edit mode and with Config.IsConnectBRIMETEC on;
            // otherwise the sum box is left untouched.
            if (MdcChsPrescriptionModeState == ModeState.View) return;
            if (!Config.IsConnectBRIMETEC)
                return;
            float drugSumPrice = 0;
            float costSumPrice = 0;
            // Number of doses; every line amount and stock demand is multiplied by it.
            int count = Convert.ToInt32(numAmount.Value);//摆药值

            for (int i = 1; i < 37; i++)
            {
                string controlName = "mdcChsPrescriptionRow" + i;
                MdcChsPrescriptionRow mdcRow = (MdcChsPrescriptionRow)Controls[controlName];
                // Only rows linked to stock through RelationID count towards totals; a named row
                // without a link gets the NO_RELATION tooltip and, if checked, is marked as
                // unmatched.
                if (!string.IsNullOrEmpty(mdcRow.RelationID))
                {
                    drugSumPrice += mdcRow.MdcSum;
                    costSumPrice  += mdcRow.MdcCostSum;
                    // Stock check: on-hand count minus quantity times doses; 20 on hand, 12 per
                    // dose and 2 doses give -4, so the quantity is marked as an error.
                    float currCount = mdcRow.CurCount - float.Parse(mdcRow.Count) * count;
                    if (currCount < 0)
                    {
                        mdcRow.CountErr();
                    }
                    else
                    {
                        mdcRow.CountDefault();
                    }
                    if (mdcRow.IsCheck)
                    {
                        mdcRow.NameDefault();
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(mdcRow.NameMdc))
                    {
                        if (mdcRow.IsCheck)
                            mdcRow.NameNo();
                        mdcRow.SetToolTip(NO_RELATION);
                    }
                }
            }

            // Displayed total is the summed line amounts times the dose count, rounded to two
            // places; lines of 6 and 3.25 with 2 doses show 18.5, and the cost total is worked out
            // the same way from cost amounts.
            txtChsSum.Text = Convert.ToString(Math.Round(Convert.ToDouble(drugSumPrice*count), 2));

            lblChsCost.Text = Convert.ToString(Math.Round(Convert.ToDouble(costSumPrice*count), 2));

            txtChsSum.Enabled = false;

        }

       
       
        #endregion

    }
}
