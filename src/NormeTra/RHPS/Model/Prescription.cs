/*
 * Holds one western-medicine prescription as a plain data carrier: patient and visit fields, staff
 * names along the dispensing chain, and lists of drug lines, injections and fee items. Every
 * scalar is a string property over a private field with no checks, so values stay exactly as set
 * and read null until assigned. The lists start empty rather than null, so callers can add to them
 * at once, but their setters accept any list, null included. Cost is a separate field that nothing
 * here computes from the lines. PrescriptionG extends it with a single flag.
 */
using System.Collections.Generic;

namespace NormeTra.RHPS.Model
{
    /// <summary>
    /// 处方
    /// </summary>
    public class Prescription
    {
        #region  属性
        // 电话
        private string strTelephone;

        /// <summary>
        /// 电话
        /// </summary>
        public string Telephone
        {
            // Telephone and the other string properties below have no default, so a new instance
            // returns null for each until a caller sets it.
            get { return strTelephone; }
            set { strTelephone = value; }
        }

        // 费别
        private string strFeesType;

        /// <summary>
        /// 费别
        /// </summary>
        public string FeesType
        {
            get { return strFeesType; }
            set { strFeesType = value; }
        }

        // 医保编码
        private string strHealthyID;

        /// <summary>
        /// 医保编码
        /// </summary>
        public string HealthyID
        {
            get { return strHealthyID; }
            set { strHealthyID = value; }
        }

        //处方编码
        private string strPrescriptionID;

        /// <summary>
        /// 处方编码
        /// </summary>
        public string PrescriptionID
        {
            get { return strPrescriptionID; }
            set { strPrescriptionID = value; }
        }

        //姓名
        private string strName;

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }

        //性别
        private string strSex;

        /// <summary>
        /// 性别
        /// </summary>
        public string Sex
        {
            get { return strSex; }
            set { strSex = value; }
        }

        //年龄
        private string strAge;

        /// <summary>
        /// 年龄
        /// </summary>
        public string Age
        {
            // Age and Weight are kept as text, so no numeric or range check happens here, and any
            // parsing is left to the caller.
            get { return strAge; }
            set { strAge = value; }
        }

        //体重
        private string strWeight;

        /// <summary>
        /// 体重
        /// </summary>
        public string Weight
        {
            get { return strWeight; }
            set { strWeight = value; }
        }

        //主题
        private string strSubjectType;

        /// <summary>
        /// 主题
        /// </summary>
        public string SubjectType
        {
            get { return strSubjectType; }
            set { strSubjectType = value; }
        }

        //病历号 就诊号
        private string strMedicalRecordID;

        /// <summary>
        /// 病历号 就诊号
        /// </summary>
        public string MedicalRecordID
        {
            get { return strMedicalRecordID; }
            set { strMedicalRecordID = value; }
        }

        //身份证号
        private string strPersonID;

        /// <summary>
        /// 身份证号
        /// </summary>
        public string PersonID
        {
            get { return strPersonID; }
            set { strPersonID = value; }
        }

        //临床诊断
        private string strClinicalDiagnosis;

        /// <summary>
        /// 临床诊断
        /// </summary>
        public string ClinicalDiagnosis
        {
            get { return strClinicalDiagnosis; }
            set { strClinicalDiagnosis = value; }
        }

        //开方日期
        private string strPrescriptionDate;

        /// <summary>
        /// 开方日期
        /// </summary>
        public string PrescriptionDate
        {
            // PrescriptionDate is a string rather than a DateTime, so nothing parses or checks its
            // format on set, and the caller decides the format.
            get { return strPrescriptionDate; }
            set { strPrescriptionDate = value; }
        }

        //民族
        private string strNation;

        /// <summary>
        /// 民族
        /// </summary>
        public string Nation
        {
            get { return strNation; }
            set { strNation = value; }
        }

        //地址
        private string strAddress;

        /// <summary>
        /// 地址
        /// </summary>
        public string Address
        {
            get { return strAddress; }
            set { strAddress = value; }
        }

        //备注
        private string strRemarks;

        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks
        {
            get { return strRemarks; }
            set { strRemarks = value; }
        }

        //医生
        private string strPrescribingDoctor;

        /// <summary>
        /// 医生
        /// </summary>
        public string PrescribingDoctor
        {
            get { return strPrescribingDoctor; }
            set { strPrescribingDoctor = value; }
        }

        //复诊医生
        private string strReviewDoctor;

        /// <summary>
        /// 复诊医生
        /// </summary>
        public string ReviewDoctor
        {
            get { return strReviewDoctor; }
            set { strReviewDoctor = value; }
        }

        //正式 预览方
        private string strFormal;

        /// <summary>
        /// 正式 预览方
        /// </summary>
        public string Formal
        {
            // Formal holds text marking a formal or preview prescription, but no set of allowed
            // values is enforced, so any string is kept.
            get { return strFormal; }
            set { strFormal = value; }
        }

        //配方药剂师
        private string strAllocateDruggist;

        /// <summary>
        /// 配方药剂师
        /// </summary>
        public string AllocateDruggist
        {
            get { return strAllocateDruggist; }
            set { strAllocateDruggist = value; }
        }

        //复核药剂师
        private string strReviewDruggist;

        /// <summary>
        /// 复核药剂师
        /// </summary>
        public string ReviewDruggist
        {
            get { return strReviewDruggist; }
            set { strReviewDruggist = value; }
        }

        //配送药剂师
        private string strDruggistSender;
        /// <summary>
        /// These two backing fields belong to VisitFingerQRCode and PackCount further down, though
        /// they are declared next to the DruggistSender field.
        /// </summary>
        private string _visitFingerQRCode;
        private string _packCount;
        /// <summary>
        /// 配送药剂师
        /// </summary>
        public string DruggistSender
        {
            get { return strDruggistSender; }
            set { strDruggistSender = value; }
        }

        /// <summary>
        /// 就诊指纹
        /// </summary>
        public string VisitFingerQRCode
        {
            get { return _visitFingerQRCode; }
            set { _visitFingerQRCode = value; }
        }

        /// <summary>
        /// 包数
        /// </summary>
        public string PackCount
        {
            // PackCount is text like the other fields, so a count is stored as given, with no
            // conversion.
            get { return _packCount; }
            set { _packCount = value; }
        }
        
        // 西药材明细
        private List<Medicine> medicineDetail = new List<Medicine>();

        /// <summary>
        /// Starts as an empty list, so Add works on a new instance. Assigning through the setter
        /// replaces the list object itself, so code still holding the old reference no longer sees
        /// changes.
        /// </summary>
        public List<Medicine> MedicineDetail
        {
            get { return medicineDetail; }
            set { medicineDetail = value; }
        }

        // 注射剂
        private List<ClinicInjection> Injection = new List<ClinicInjection>();

        /// <summary>
        /// The public name InjectionList wraps the private field Injection, and like the drug lines
        /// the list starts empty.
        /// </summary>
        public List<ClinicInjection> InjectionList
        {
            get { return Injection; }
            set { Injection = value; }
        }

        // 总价
        public float Cost = 0;

        // 项目费用
        private List<NormeTra.BRIMETEC.Model.FeesItem> itemFeesList = new List<NormeTra.BRIMETEC.Model.FeesItem>();

        /// <summary>
        /// Fee items use the FeesItem type from the BRIMETEC model namespace. Like the other lists it
        /// starts empty, and Cost above is not derived from it or from the drug lines.
        /// </summary>
        public List<NormeTra.BRIMETEC.Model.FeesItem> FeesItemList
        {
            get { return itemFeesList; }
            set { itemFeesList = value; }
        }

        #endregion

        #region  构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public Prescription()
        { }

        #endregion
    }

    /// <summary>
    /// Adds only IsPrescribe to Prescription, so all other data and list defaults come from the
    /// base class.
    /// </summary>
    public class PrescriptionG : Prescription
    {
        /// <summary>
        /// Starts false, and nothing here sets it, so it changes only when a caller assigns it.
        /// </summary>
        public bool IsPrescribe = false;

        public PrescriptionG()
        { }
    }
}
