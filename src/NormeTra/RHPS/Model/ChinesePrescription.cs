/*
 * Holds one Chinese-herbal prescription as a plain data carrier, with the same patient, doctor and
 * pharmacist fields as the western prescription plus a dose count, a herb list and an origin code.
 * Scalars are string properties over private fields with no checks, so unset ones read null.
 * Recipes is the exception, because it starts as the text "2". The herb list starts empty, Cost
 * starts at 0 and EffectiveCode starts as an empty string, and none of them is computed here.
 * ChinesePrescriptionG extends it with one flag.
 */
using System.Collections.Generic;

namespace NormeTra.RHPS.Model
{
    /// <summary>
    /// 中药处方
    /// </summary>
    public class ChinesePrescription
    {
        //资料库没有日期值取DEFALT_DATE
        private const string DEFALT_DATE = "1753-01-01";

        #region  属性

        // 电话
        private string strTelephone;

        /// <summary>
        /// 电话
        /// </summary>
        public string Telephone
        {
            // Unset string properties such as Telephone return null, not an empty string, so
            // callers that call methods on them need a null check.
            get { return strTelephone; }
            set { strTelephone = value; }
        }

        // 帖数
        private string recipes = "2";

        /// <summary>
        /// 帖数
        /// </summary>
        public string Recipes
        {
            // Starts as the text "2" rather than null, so a new prescription already carries a
            // dose count of two until a caller changes it. Being a string, it is not checked to be
            // a number.
            get { return recipes; }
            set { recipes = value; }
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
            // PrescriptionID and MedicalRecordID are plain text identifiers with no format or
            // uniqueness check.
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
            // Age and Weight are text, so no numeric parsing or range check happens here.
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
            // PrescriptionDate is text, not a DateTime, so an unset date reads null and the caller
            // picks the format.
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
            // Formal takes any string, and no allowed set of values for formal versus preview is
            // enforced here.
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
            // The three pharmacist fields (allocating, reviewing and sending) are independent
            // strings, and nothing here requires them to be filled or filled in any order.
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
        /// Backing field for VisitFingerQRCode below, declared beside the DruggistSender field.
        /// Unlike the western prescription, this class has no pack count field.
        /// </summary>
        private string _visitFingerQRCode;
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
        //中药材明细
        private List<ChineseMedicine> medicineDetail = new List<ChineseMedicine>();

        /// <summary>
        /// The herb list starts empty so lines can be added at once. The setter swaps in whatever
        /// list it is given, null included, and the old list is then no longer reachable through
        /// this property.
        /// </summary>
        public List<ChineseMedicine> ChineseMedicineDetail
        {
            get { return medicineDetail; }
            set { medicineDetail = value; }
        }

        //总价
        public float Cost = 0;

        //药材产地
        public string EffectiveCode = "";

        #endregion

        #region  构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ChinesePrescription()
        { }

        #endregion
    }

    /// <summary>
    /// Adds only IsPrescribe to ChinesePrescription, so it keeps the base defaults, including a
    /// Recipes value of "2" and an empty herb list.
    /// </summary>
    public class ChinesePrescriptionG : ChinesePrescription
    {
        /// <summary>
        /// Starts false and is changed only by callers, since nothing in the class reads or sets
        /// it.
        /// </summary>
        public bool IsPrescribe = false;

        public ChinesePrescriptionG()
        { }
    }
}
