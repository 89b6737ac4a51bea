/*
 * Collects a Chinese-medicine prescription (patient details plus up to 36 herb rows) from the form
 * and stores it through the business-layer classes. Init must run before use: it sets up the code
 * boxes and nation list and subscribes to pagePrescription2 so that opening a listed prescription
 * calls OpenPrescriptionChs. ToUIChinesePrescription reads the controls into a
 * ChinesePrescription. SaveChs or SaveChs_BRIMETEC then writes the patient, the prescription
 * header and one detail row per herb. lblPatientID is the state they share: "0" or empty means a
 * patient ID must be found or created. A non-empty value means that record is updated, or inserted
 * if absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Facade;
using NormeTra.BRIMETEC.PayBase;

namespace NormeTra.RHPS.Ctrl
{
    public partial class MdcChsPrescriptionView : UserControl
    {
        /// <summary>
        /// 是否初始化化一次
        /// </summary>
        private bool IsOneTime = false;
        public ModeState MdcChsPrescriptionModeState = ModeState.Edit;
        private const string NO_RELATION = "中药方剂未与库房药品关联，或库房没有该药品！";
        /// <summary>
        /// Placeholder prompt that Init puts alone in cboChsCodeFormulae before any search.
        /// </summary>
        private const string ITEM_DEFAULT = "请输入拼音码，然后按回车键";
        private ChsContraindication check1819 = new ChsContraindication();

        private MdcChsRoomBLL mdcChsRoomBLL = new MdcChsRoomBLL();
        private ChsFormulaeBLL chsFormulaeBLL = new ChsFormulaeBLL();
        private PatientInfoBLL patientInfoBLL = new PatientInfoBLL();
        private GPatientInfoBLL gPatientInfoBLL = new GPatientInfoBLL();
        private PrescriptionInfoBLL prescriptionInfoBLL = new PrescriptionInfoBLL();
        private GPrescriptionInfoBLL gPrescriptionInfoBLL = new GPrescriptionInfoBLL();
        private BaseInfoBLL baseInfoBLL = new BaseInfoBLL();
        private MainFCD mainFCD = new MainFCD();

        public bool IsMdcChs9_18_PRO = false;

        /// <summary>
        /// 是否是病例处方
        /// </summary>
        public bool IsMedicalRecord_PRO = false;
        public string PrescriptionDoctor_PRO = "";
        public string SubjectType_PRO = "";
        public string MoubleMdc_PRO = "";


        /// <summary>
        /// Read only by the constructor, which copies it into numAmount. A later change to this
        /// field does not reach the spinner, whose value becomes the prescription's Recipes text.
        /// </summary>
        public int MdcChsAmount = 2;
        /// <summary>
        /// The constructor copies this into the static MdcChsPrescriptionRow.UnitCount, so the
        /// value set by the most recently constructed view applies to every row.
        /// </summary>
        public int MdcChsUseCount = 10;
        public event MdcPrescriptionRowEnter PrescriptionRowEnter;
        public event MdcAddPrescriptionHandler PrescriptionAdd;
        public event OpenPageHandler OpenPage;
        public event SelectChsMdcFormulaeHandler SelectChsMdcFormulae;

        public int EffectDay = 3;

        #region 组件定义
        private System.ComponentModel.IContainer components = null;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow36;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow35;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow34;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow33;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow31;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow32;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow30;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow29;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow28;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow27;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow25;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow26;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow24;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow23;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow21;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow22;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow20;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow19;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow17;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow18;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow16;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow15;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow13;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow14;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow12;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow11;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow9;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow10;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow8;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow7;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow5;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow6;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow4;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow3;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow1;
        private MdcChsPrescriptionRow mdcChsPrescriptionRow2;
        private System.Windows.Forms.TextBox txtChsTelephone;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label lblChsCost;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TextBox txtChsCodeFormulae;
        private System.Windows.Forms.Label lblChsCode;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.NumericUpDown numAmount;
        private NumberTextBox txtChsWeight;
        private NumberTextBox txtChsAge;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtChsSendDruggist;
        private System.Windows.Forms.TextBox txtChsCheckDruggist;
        private System.Windows.Forms.TextBox txtChsExamineDoctor;
        private System.Windows.Forms.TextBox txtChsAllocationDruggist;
        private System.Windows.Forms.TextBox txtChsPatientNo;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtChsPersonNo;
        private System.Windows.Forms.DateTimePicker dtpChsPrescriptionDate;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtChsAddress;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.ComboBox cboChsAgeUnit;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox cboChsSex;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TextBox txtChsHealthyID;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label59;
        public System.Windows.Forms.Button btnDeleteChs;
        public System.Windows.Forms.Button btnAddChs;
        public PagePrescription pagePrescription2;
        public System.Windows.Forms.TextBox txtMdcChsChsCode;
        public System.Windows.Forms.ComboBox cboMdcChsChsCode;
        public System.Windows.Forms.Label lblMdcChsChsCodeMsg;
        public System.Windows.Forms.ComboBox cboChsPrescriptionType;
        public System.Windows.Forms.Label lblChsID;
        public System.Windows.Forms.TextBox txtChsSum;
        private System.Windows.Forms.ToolTip toolTip;
        public System.Windows.Forms.ComboBox cboChsNation;
        public System.Windows.Forms.TextBox txtChsMemo;
        public System.Windows.Forms.TextBox txtChsName;
        public System.Windows.Forms.Label lblMRCHS;
        public System.Windows.Forms.ComboBox cboChsCodeFormulae;
        private System.Windows.Forms.Label lblPatientID;
        private EffectiveDate effectiveDate;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtChsPrescriptionDoctor;
        public System.Windows.Forms.ComboBox cboChsPayType;
        public System.Windows.Forms.TextBox cboChsSubject;
        public ComboxChsCode txtChsClinicalDiagnosis;
        #endregion

        #region 公开接口
        /// <summary>
        /// 取得控件的宽度
        /// </summary>
        /// <returns></returns>
        public int GetWidth()
        {
            // Width runs to the right edge of cboChsPrescriptionType plus a 10-pixel margin. For
            // example, Left 600 and Width 120 give 730.
            return cboChsPrescriptionType.Left + cboChsPrescriptionType.Width + 10;
        }

        /// <summary>
        /// 取得控件的高度
        /// </summary>
        /// <returns></returns>
        public int GetHeight()
        {
            // Height runs to the bottom of txtChsSendDruggist, the lowest field, plus 10 pixels.
            return txtChsSendDruggist.Top + txtChsSendDruggist.Height + 10;
        }

        public void FocusMdc()
        {
            // Lets pending window messages run before focus moves to the first herb row.
            Application.DoEvents();
            this.mdcChsPrescriptionRow1.Focus();
        }

        /// <summary>
        /// 是否为当前病人同一天的数据
        /// </summary>
        /// <returns></returns>
        public bool IsSameData()
        {
            // True only when the name matches the session patient exactly and VisitDate contains
            // the picker date as yyyy-MM-dd. It is a substring search, so the date may sit
            // anywhere in VisitDate.
            if (this.txtChsName.Text == UserLogin.CurrentPatient.PatientName
                && UserLogin.CurrentPatient.VisitDate.IndexOf(this.dtpChsPrescriptionDate.Value.ToString("yyyy-MM-dd")) > -1)
                return true;
            else
                return false;
        }
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public MdcChsPrescriptionView()
        {
            // Must come first, because the statements below use controls that InitializeComponent
            // creates.
            InitializeComponent();
            // Paired with OptimizedDoubleBuffer to cut flicker when the many child rows repaint.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // Starts the recipe count at MdcChsAmount, 2 unless the field initializer is changed.
            this.numAmount.Value = this.MdcChsAmount;
            // Static assignment, shared by every MdcChsPrescriptionRow in the program.
            MdcChsPrescriptionRow.UnitCount = this.MdcChsUseCount;
        }

        /// <summary>
        /// 加载（每次只加载一次）
        /// </summary>
        public void InitLoad()
        {
            // Nation list is the fixed first entry followed by the Name column of base-info
            // category 'C'/"MZ". Init rebuilds the same list, so either call leaves it identical.
            var nationList = Tool.ToDataTableArrary(baseInfoBLL.GetBaseInfos('C', "MZ"), "Name");
            this.cboChsNation.Items.Clear();
            this.cboChsNation.Items.Add("汉族");
            this.cboChsNation.Items.AddRange(nationList);
        }

        /// <summary>
        /// Ignores the node argument and only empties the subject box.
        /// </summary>
        public void RefreshNode(TreeNode sujectChsRoot)
        {
            this.cboChsSubject.Text = "";
        }

        /// <summary>
        /// 加载（每次只加载一次）
        /// </summary>
        public void Init()
        {

            
            #region 化湿和胃9-18项
            // The extra code-entry controls start hidden. They are shown only when the login
            // database type contains "HisComputers" and the view is not a medical-record
            // prescription.
            this.lblMdcChsChsCodeMsg.Visible = false;
            this.txtMdcChsChsCode.Visible = false;
            this.cboMdcChsChsCode.Visible = false;
            if (NormeTra.RHPS.Facade.UserLogin.LoginDBType.IndexOf("HisComputers") >= 0)
            {
                if (!this.IsMedicalRecord_PRO)//病例处方，不要添加了
                {
                    this.lblMdcChsChsCodeMsg.Visible = true;
                    this.txtMdcChsChsCode.Visible = true;
                    this.cboMdcChsChsCode.Visible = true;
                }
            }
            #endregion

            // Leaves the formula combo with only the placeholder and no text.
            this.cboChsCodeFormulae.Items.Clear();
            this.cboChsCodeFormulae.Items.Add(ITEM_DEFAULT);
            this.cboChsCodeFormulae.Text = "";

            var nationList = Tool.ToDataTableArrary(baseInfoBLL.GetBaseInfos('C', "MZ"), "Name");
            this.cboChsNation.Items.Clear();
            this.cboChsNation.Items.Add("汉族");
            this.cboChsNation.Items.AddRange(nationList);


            // The pager needs the same medical-record flag as this view.
            pagePrescription2.IsMedicalRecord = this.IsMedicalRecord_PRO;
            // Every call to Init adds another subscription. After two calls, one page-open request
            // runs OpenPrescriptionChs twice, so Init should run once per control.
            pagePrescription2.OpenPage += new PagePrescription.OpenPageHandler(this.PagePrescription_OpenPage);
        }

        #region 事件
        private void PagePrescription_OpenPage(string id)
        {
            // Loads the prescription whose ID the pager passes.
            this.OpenPrescriptionChs(id);
        }

        #endregion

        #region 操作

        #region 保存方法
        /// <summary>
        /// 保存方剂
        /// </summary>
        public void SaveChs(ChinesePrescription prescrip)
        {
            // An empty patientID makes the other overload generate a new ID whenever lblPatientID
            // is "0" or empty.
            SaveChs(prescrip, "");
        }
        /// <summary>
        /// 保存方剂
        /// </summary>
        public void SaveChs(ChinesePrescription prescrip,string patientID)
        {
            //取得病人信息
            PatientInfo pinfoChs = ToPrescriptionPatientInfo(prescrip);
            //取得处方信息
            PrescriptionInfo prinfoMdc = ToPrescriptionPrescriptionInfo(prescrip);

            //设置病人编号
            if (this.lblPatientID.Text.Equals("0") | this.lblPatientID.Text == string.Empty)
            {
                // A caller-supplied ID is reused unless it is empty or "0"; in those two cases a
                // new ID is generated.
                if ((string.IsNullOrEmpty(patientID) || patientID == "0") == false)
                {
                    pinfoChs.ID = patientID;
                }
                else
                {
                    // The ID prefix is six yyMMdd digits, then "0", then the user number padded to
                    // two digits. For example, MdcUserID 7 gives the date digits followed by
                    // "007". A negative user number gives "000", and 123 gives "0123", because
                    // "00" only sets a minimum width.
                    var id = DateTime.Now.ToString("yyMMdd") + "0";
                    if (UserLogin.MdcUserID > -1)
                        id = id + UserLogin.MdcUserID.ToString("00");
                    else
                        id = id + "00";
                    // The prefix goes to GetNewID, whose result becomes the new patient's ID.
                    pinfoChs.ID = patientInfoBLL.GetNewID(id);
                }

                // The prescription must carry the patient ID before either record is written.
                prinfoMdc.PatientID = pinfoChs.ID;
                //插入病人信息
                patientInfoBLL.Insert(pinfoChs);
            }
            else
            {
                // The label's ID is used as it stands. If no patient row has that ID, one is
                // inserted under it rather than under a new ID.
                pinfoChs.ID = lblPatientID.Text;
                //更新病人信息
                if (patientInfoBLL.IsExistPatientInfo(pinfoChs.ID))
                {
                    prinfoMdc.PatientID = pinfoChs.ID;
                    patientInfoBLL.Update(pinfoChs);
                }
                else
                {
                    prinfoMdc.PatientID = pinfoChs.ID;
                    patientInfoBLL.Insert(pinfoChs);
                }
            }

            // Handles the per-herb detail rows, which are keyed by the prescription ID.
            PrescriptionChineseMedicineBLL bllChineseMedicine = new PrescriptionChineseMedicineBLL();

            //更新病历信息
            if (prescriptionInfoBLL.GetPrescriptionInfoByID(prinfoMdc.ID).Rows.Count > 0)
            {
                // Saving an existing prescription updates the header and deletes all its herb
                // rows. The loop below then reinserts the current rows, so the stored detail
                // always matches the form.
                prescriptionInfoBLL.Update(prinfoMdc);
                bllChineseMedicine.Delete(prinfoMdc.ID);
            }
            else
            {
                // A first save inserts the header; there are no old detail rows to delete.
                prescriptionInfoBLL.Insert(prinfoMdc);
            }
            //插入基本信息       
            foreach (ChineseMedicine cm in prescrip.ChineseMedicineDetail)
            {
                // The relation must be copied before the next line overwrites cm.ID with the
                // prescription ID. Because the passed objects are changed, a second save of the
                // same objects keeps the first RelationID.
                if (string.IsNullOrEmpty(cm.RelationID))
                    cm.RelationID = cm.ID;
                cm.ID = prinfoMdc.ID;
                // One insert per herb, in list order.
                bllChineseMedicine.Insert(cm);
            }

            // Only ordinary prescriptions update the session patient, which IsSameData and the
            // QR-code check in ToUIChinesePrescription read later.
            if (this.IsMedicalRecord_PRO == false)//不是病例处方
            {
                UserLogin.CurrentPatient.PatientName = pinfoChs.Name;
                UserLogin.CurrentPatient.PaientID = pinfoChs.ID;
                UserLogin.CurrentPatient.VisitDate = prinfoMdc.PrescriptionDate.ToString("yyyy-MM-dd");
            }

            // Reopens the pager so the saved prescription shows, then clears the add button's Tag.
            this.pagePrescription2.Open();
            this.btnAddChs.Tag = null;
        }

        /// <summary>
        /// Same patient, header and detail flow as SaveChs, but against the G tables. The resolved
        /// patient ID is returned through patientID, which stays empty until one is found or
        /// created.
        /// </summary>
        public void SaveChs_BRIMETEC(ChinesePrescription prescrip,out string patientID)
        {
            patientID = "";
            GPatientInfoBLL oGPatientInfoBLL = new GPatientInfoBLL();

            PatientInfoG pinfo = ToPrescriptionPatientInfoG(prescrip);
            PrescriptionInfoG prinfo = ToPrescriptionPrescriptionInfoG(prescrip);
            GPrescriptionInfoBLL bllmdc = new GPrescriptionInfoBLL();
            GPrescriptionChineseMedicineBLL bllChineseMedicine = new GPrescriptionChineseMedicineBLL();
            DataTable dt;
            string pid;
            //如果病人编号没有,则查询
            if (this.lblPatientID.Text.Equals("0") | this.lblPatientID.Text == string.Empty)
            {
                // With no patient ID on the form, a patient is looked up by PersonID. Only a first
                // row whose Name equals the form name is accepted. Its ID is then written into
                // lblPatientID, so the next check takes the update branch.
                if (!string.IsNullOrEmpty(pinfo.PersonID))
                {
                    dt = oGPatientInfoBLL.GetPatientInfoByPID(pinfo.PersonID);
                    if (dt.Rows.Count > 0)
                    {
                        if (dt.Rows[0]["Name"].ToString() == pinfo.Name)
                        {
                            //名称一致
                            lblPatientID.Text = dt.Rows[0]["ID"].ToString();
                            pinfo.ID = lblPatientID.Text;
                            patientID = lblPatientID.Text;
                        }
                    }
                }
            }

            // Checked again because the PersonID lookup above may have filled the label.
            if (this.lblPatientID.Text.Equals("0") | this.lblPatientID.Text == string.Empty)
            {
                // Same prefix rule as in SaveChs: date digits, "0", then a two-digit user number.
                var id = DateTime.Now.ToString("yyMMdd") + "0";//医生编号自动分配
                if (UserLogin.MdcUserID > -1)
                    id = id + UserLogin.MdcUserID.ToString("00");
                else
                    id = id + "00";
                var pbll = new PatientInfoBLL();
                // The ID comes from the ordinary patient table first. If the G table already holds
                // it, G's own GetNewID is asked once and that result is used without another
                // check.
                pid = pbll.GetNewID(id);
                if (oGPatientInfoBLL.IsExistID(pid))//ID已经存在，重新取得
                {
                    pid = oGPatientInfoBLL.GetNewID(id);
                }
                pinfo.ID = pid;
                patientID = pinfo.ID;
                prinfo.PatientID = pinfo.ID;
                // The new patient and the prescription now share one ID.
                oGPatientInfoBLL.Insert(pinfo);
            }
            else
            {
                // The form's ID is used for both records, and the patient is updated or inserted
                // depending on whether the G table has it.
                pinfo.ID = this.lblPatientID.Text;
                patientID = pinfo.ID;
                prinfo.PatientID = pinfo.ID;
                //更新病人信息
                if (oGPatientInfoBLL.IsExistID(prinfo.PatientID))
                {
                    oGPatientInfoBLL.Update(pinfo);
                }
                else
                {
                    oGPatientInfoBLL.Insert(pinfo);
                }
            }

            //更新病历信息
            if (bllmdc.GetPrescriptionInfoByID(prinfo.ID).Rows.Count > 0)
            {
                // As in SaveChs, an existing header is updated and all its herb rows deleted
                // before they are reinserted.
                bllmdc.Update(prinfo);
                bllChineseMedicine.Delete(prinfo.ID);
            }
            else
            {
                bllmdc.Insert(prinfo);
            }
            // Holds the row count that Insert returns; below 1 means the herb was not written.
            int r;
            //插入基本信息       
            foreach (ChineseMedicine cm in prescrip.ChineseMedicineDetail)
            {
                if (string.IsNullOrEmpty(cm.RelationID))
                    cm.RelationID = cm.ID;
                cm.ID = prinfo.ID;
                // A failed insert is retried once after a 100 ms pause. A second failure throws
                // with the drug name, and herbs inserted before it remain stored.
                r = bllChineseMedicine.Insert(cm);
                if (r < 1)
                {
                    System.Threading.Thread.Sleep(100);
                    if (bllChineseMedicine.Insert(cm) < 1)
                        throw new Exception("中药处方药品保存失败：" + cm.DrugName);
                }


            }
        }
        #endregion

        public void ShowMemberPrescriptionChs(MedicareCardInfo cardInfo)
        {
            // The form is emptied first. A card with no CardID therefore leaves a blank form and
            // does not touch lblPatientID.
            ClearTextChs();
            ClearMedicineChs();
            if (string.IsNullOrEmpty(cardInfo.CardID) == false)
            {
                this.txtChsAddress.Text = cardInfo.Address;
                this.cboChsAgeUnit.Text = "岁";
                // The holder's own details are used when Related is "本人" or no relative name is
                // given. Otherwise only the relative's name is filled, and sex, ID number and age
                // stay blank.
                if ((cardInfo.Related == "本人") || string.IsNullOrEmpty(cardInfo.RelatedName))
                {
                    this.txtChsName.Text = cardInfo.Name;
                    this.cboChsSex.Text = cardInfo.Sex;
                    this.txtChsPersonNo.Text = cardInfo.PersonID;
                    this.txtChsAge.Text = cardInfo.Age;
                }
                else
                {
                    this.txtChsName.Text = cardInfo.RelatedName;
                }
                // Card number, insured payment type and the card's patient ID are set in both
                // cases.
                this.txtChsHealthyID.Text = cardInfo.CardID;
                this.cboChsPayType.Text = "医保";
                this.lblPatientID.Text = cardInfo.PatientID;
            }
        }

        /// <summary>
        /// 显示会员处方
        /// </summary>
        /// <param name="member"></param>
        public void ShowMemberPrescriptionChs(DataTable member)
        {
            // An empty table leaves the form untouched. Unlike the card overload, nothing is
            // cleared first.
            if (member.Rows.Count > 0)
            {
                DataRow row = member.Rows[0];

                //住址
                this.txtChsAddress.Text = row["Address"].ToString();
                //出生日期与系统日期之差,如果病人信息中「出生日期」字段有值的话，则将年龄自动计算
                if (!row["Birthday"].ToString().Equals(""))
                    this.txtChsAge.Text = Convert.ToString(Tool.WholeYearsSince(DateTime.Parse(row["Birthday"].ToString())));

                // Age is filled only when Birthday is non-empty, computed in whole years. The unit
                // is always years.
                this.cboChsAgeUnit.Text = "岁";
                this.txtChsName.Text = row["Name"].ToString();
                this.cboChsSex.Text = row["Sex"].ToString();
                this.txtChsPersonNo.Text = row["IdentityCard"].ToString();
                this.txtChsTelephone.Text = row["Telephone"].ToString();
                // Member data is always marked as self-paid.
                this.cboChsPayType.Text = "自费";

            }
        }

        /// <summary>
        /// 处理检查报告单界面数据到处方类对象数据
        /// </summary>
        /// <returns></returns>
        public ChinesePrescription ToUIChinesePrescription()
        {
            // Copies each form field into a new ChinesePrescription. Age joins number and unit,
            // for example "35" and "岁" give "35岁".
            ChinesePrescription prescrip = new ChinesePrescription();
            //住址
            prescrip.Address = this.txtChsAddress.Text;
            //年龄+单位
            prescrip.Age = this.txtChsAge.Text + this.cboChsAgeUnit.Text;
            //取药人
            prescrip.AllocateDruggist = this.txtChsAllocationDruggist.Text;
            //民族
            prescrip.Nation = this.cboChsNation.Text;
            //诊断
            prescrip.ClinicalDiagnosis = this.txtChsClinicalDiagnosis.Text;
            //发药人
            prescrip.DruggistSender = this.txtChsSendDruggist.Text;
            //费用类型
            prescrip.FeesType = this.cboChsPayType.Text;
            //方剂名称
            prescrip.Formal = this.txtChsSum.Text;
            //处方金额
            if (!string.IsNullOrEmpty(this.lblChsCost.Text))
                prescrip.Cost = Convert.ToSingle(this.lblChsCost.Text);
            prescrip.Telephone = this.txtChsTelephone.Text;
            prescrip.HealthyID = this.txtChsHealthyID.Text;
            prescrip.MedicalRecordID = this.txtChsPatientNo.Text;
            //姓名

            prescrip.Name = this.txtChsName.Text;
            prescrip.PersonID = this.txtChsPersonNo.Text;
            //开立医生
            prescrip.PrescribingDoctor = this.txtChsPrescriptionDoctor.Text;
            //开立日期

            prescrip.PrescriptionDate = this.dtpChsPrescriptionDate.Value.ToString("yyyy年MM月dd日");
            //处方编号
            prescrip.PrescriptionID = this.lblChsID.Text;
            //备注
            prescrip.Remarks = this.txtChsMemo.Text;
            //审核医生
            prescrip.ReviewDoctor = this.txtChsExamineDoctor.Text;
            //审查药剂师
            prescrip.ReviewDruggist = this.txtChsCheckDruggist.Text;
            //性别
            prescrip.Sex = this.cboChsSex.Text;
            //受检类别
            prescrip.SubjectType = this.cboChsSubject.Text;
            //体重
            prescrip.Weight = this.txtChsWeight.Text;
            // EffectiveCode comes from the effectiveDate control.
            prescrip.EffectiveCode = this.effectiveDate.GetDate();

            // Number of recipes as text, for example "2".
            prescrip.Recipes = numAmount.Value.ToString();

            // The QR link is added only when the option is on and the session patient has a real
            // ID, neither "0" nor empty. It is ConstTool.MIRIVEXUrl followed by the code for the
            // effective date.
            if (UserLogin.IsVisitFingerQRPrint)
            {
                if (UserLogin.CurrentPatient.PaientID != "0" && !string.IsNullOrEmpty(UserLogin.CurrentPatient.PaientID))
                {
                    prescrip.VisitFingerQRCode = ConstTool.MIRIVEXUrl + UserLogin.GetVisitFingerQRCode(this.effectiveDate.Value);
                }
            }

            List<ChineseMedicine> list = new List<ChineseMedicine>();
            // Visits rows 1 to 36 by control name. Each name must resolve to a
            // MdcChsPrescriptionRow directly in this.Controls, because c is used without a null
            // check.
            for (int i = 1; i < 37; i++)
            {
                var controlName = "mdcChsPrescriptionRow" + i;
                var c = this.Controls[controlName] as MdcChsPrescriptionRow;
                // Rows with no drug name are skipped.
                if (!string.IsNullOrEmpty(c.NameMdc))
                {
                    // A named row with no count is marked red and left out. The returned list can
                    // therefore hold fewer herbs than the form shows, with only the red mark to
                    // signal it.
                    if (string.IsNullOrEmpty(c.Count))
                    {
                        c.CountErr("未录入数量！");
                        continue;
                    }
                    //处理药品数量
                    c.CountDefault();

                    // DisplayIndex keeps the screen position. For example, a herb in row 5 gets 5
                    // even when rows 1 to 4 are empty.
                    ChineseMedicine cm = new ChineseMedicine();
                    cm.DisplayIndex = i;
                    cm.DrugName = c.NameMdc;
                    cm.Count = c.Count;
                    cm.Unit = c.Unit;
                    cm.Usage = c.UseWay;
                    cm.ID = c.ID;
                    cm.RelationID = c.RelationID;
                    cm.InPrice = c.InPrice;
                    cm.OutPrice = c.OutPrice;
                    cm.PriceCode = c.PriceCode;
                    cm.UnitCode = c.UnitCode;
                    cm.InStorageDate = c.InStorageDate;
                    cm.Standards = c.Standards;
                    cm.MedicalInsuranceID = c.MedicalInsuranceID;
                    list.Add(cm);
                }
            }
            // The list is in row order, which SaveChs keeps when it inserts the detail rows.
            prescrip.ChineseMedicineDetail = list;

            return prescrip;
        }

        /// <summary>
        /// Same copy as ToUIChinesePrescription but with no count check, no error marking and no
        /// DisplayIndex. A named row with an empty count is still included.
        /// </summary>
        public List<ChineseMedicine> ToUIChineseMedicineList()
        {
            List<ChineseMedicine> list = new List<ChineseMedicine>();
            for (int i = 1; i < 37; i++)
            {
                var controlName = "mdcChsPrescriptionRow" + i;
                var c = this.Controls[controlName] as MdcChsPrescriptionRow;
                if (!string.IsNullOrEmpty(c.NameMdc))
                {
                    ChineseMedicine cm = new ChineseMedicine();
                    cm.DrugName = c.NameMdc;
                    cm.Count = c.Count;
                    cm.Unit = c.Unit;
                    cm.Usage = c.UseWay;
                    cm.ID = c.ID;
                    cm.RelationID = c.RelationID;
                    cm.InPrice = c.InPrice;
                    cm.OutPrice = c.OutPrice;
                    cm.PriceCode = c.PriceCode;
                    cm.UnitCode = c.UnitCode;
                    cm.InStorageDate = c.InStorageDate;
                    cm.Standards = c.Standards;
                    cm.MedicalInsuranceID = c.MedicalInsuranceID;
                    list.Add(cm);
                }
            }
            // Empty when no row has a drug name.
            return list;
        }
        #endregion
    }
}
