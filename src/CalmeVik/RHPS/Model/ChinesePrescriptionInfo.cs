/*
 * Plain data holders for a traditional Chinese medicine prescription. ChinesePrescription carries
 * patient, visit and staff details as strings, plus a list of ChineseMedicine line items.
 * ChinesePrescriptionG adds one flag on top of all the inherited fields. Medicine is a parallel
 * item type that also carries a specification. No member validates or converts anything: each
 * property reads and writes its backing field directly, so callers own all parsing and formatting.
 * Both item types give every new instance a storage date parsed from a fixed date string, so an
 * item whose date was never set still holds that date.
 */
using System;
using System.Collections.Generic;

namespace CalmeVik.RHPS.Model
{
    /// <summary>
    /// 中药处方
    /// </summary>
    public class ChinesePrescription
    {
        #region 私有变量
        /// <summary>
        /// 默认日期
        /// </summary>
        private const string DEFALT_DATE = "1753-01-01";
        /// <summary>
        /// 电话
        /// </summary>
        private string strTelephone = null;
        /// <summary>
        /// 剂数
        /// </summary>
        private string recipes = "2";
        /// <summary>
        /// 费用类型
        /// </summary>
        private string strFeesType = null;
        /// <summary>
        /// 医疗证号
        /// </summary>
        private string strHealthyID = null;
        /// <summary>
        /// 处方单号
        /// </summary>
        private string strPrescriptionID = null;
        /// <summary>
        /// 姓名
        /// </summary>
        private string strName = null;
        /// <summary>
        /// 性别
        /// </summary>
        private string strSex = null;
        /// <summary>
        /// 年龄
        /// </summary>
        private string strAge = null;
        /// <summary>
        /// 体重
        /// </summary>
        private string strWeight = null;
        /// <summary>
        /// 受诊类别
        /// </summary>
        private string strSubjectType = null;
        /// <summary>
        /// 病历号
        /// </summary>
        private string strMedicalRecordID = null;
        /// <summary>
        /// 身份证号
        /// </summary>
        private string strPersonID = null;
        /// <summary>
        /// 临床诊断
        /// </summary>
        private string strClinicalDiagnosis = null;
        /// <summary>
        /// 开方日期
        /// </summary>
        private string strPrescriptionDate = null;
        /// <summary>
        /// 民族
        /// </summary>
        private string strNation = null;
        /// <summary>
        /// 路址
        /// </summary>
        private string strAddress = null;
        /// <summary>
        /// 备注
        /// </summary>
        private string strRemarks = null;

        /// <summary>
        /// 开方医生
        /// </summary>
        private string strPrescribingDoctor = null;

        /// <summary>
        /// 审方医生
        /// </summary>
        private string strReviewDoctor = null;

        /// <summary>
        /// 收方药师
        /// </summary>
        private string strFormal = null;

        /// <summary>
        /// 配方药师
        /// </summary>
        private string strAllocateDruggist = null;

        /// <summary>
        /// 审方药师
        /// </summary>
        private string strReviewDruggist = null;

        /// <summary>
        /// 发药药师
        /// </summary>
        private string strDruggistSender = null;
        #endregion

        #region 公有属性
        /// <summary>
        /// 电话
        /// </summary>
        public string Telephone
        {
            // Telephone is free text with no format check, and like most fields here it stays null
            // until a caller assigns it.
            get { return strTelephone; }
            set { strTelephone = value; }
        }
        /// <summary>
        /// 剂数
        /// </summary>
        public string Recipes
        {
            // Unlike the other prescription fields, which start null, the dose count starts as the
            // string "2". A new prescription therefore reports two doses until a caller overwrites
            // it. Because it is text, any arithmetic needs parsing first, and an assigned null or
            // non-numeric value is kept unchanged.
            get { return recipes; }
            set { recipes = value; }
        }
        /// <summary>
        /// 费用类型
        /// </summary>
        public string FeesType
        {
            // FeesType is text with no list of allowed values here, so any string a caller assigns
            // is kept.
            get { return strFeesType; }
            set { strFeesType = value; }
        }
        /// <summary>
        /// 医疗证号
        /// </summary>
        public string HealthyID
        {
            get { return strHealthyID; }
            set { strHealthyID = value; }
        }
        /// <summary>
        /// 处方单号
        /// </summary>
        public string PrescriptionID
        {
            // The prescription number is a plain string with no uniqueness check, so two instances
            // can carry the same value.
            get { return strPrescriptionID; }
            set { strPrescriptionID = value; }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }
        /// <summary>
        /// 性别
        /// </summary>
        public string Sex
        {
            get { return strSex; }
            set { strSex = value; }
        }
        /// <summary>
        /// 年龄
        /// </summary>
        public string Age
        {
            // Age is stored as text, so a value such as "35" must be parsed before any numeric
            // comparison, and a blank or null value is kept as given; Weight below works the same
            // way.
            get { return strAge; }
            set { strAge = value; }
        }
        /// <summary>
        /// 体重
        /// </summary>
        public string Weight
        {
            get { return strWeight; }
            set { strWeight = value; }
        }
        /// <summary>
        /// 受诊类别
        /// </summary>
        public string SubjectType
        {
            get { return strSubjectType; }
            set { strSubjectType = value; }
        }
        /// <summary>
        /// 病历号
        /// </summary>
        public string MedicalRecordID
        {
            // PaientPass carries a field of the same name as a separate string, and nothing here
            // copies one into the other.
            get { return strMedicalRecordID; }
            set { strMedicalRecordID = value; }
        }
        /// <summary>
        /// 身份证号
        /// </summary>
        public string PersonID
        {
            get { return strPersonID; }
            set { strPersonID = value; }
        }
        /// <summary>
        /// 临床诊断
        /// </summary>
        public string ClinicalDiagnosis
        {
            get { return strClinicalDiagnosis; }
            set { strClinicalDiagnosis = value; }
        }
        /// <summary>
        /// 开方日期
        /// </summary>
        public string PrescriptionDate
        {
            // PrescriptionDate is a string, not a DateTime like the item storage dates, so it has
            // no default. Sorting on it compares characters, which matches date order only when
            // every value uses the same zero-padded year-month-day form.
            get { return strPrescriptionDate; }
            set { strPrescriptionDate = value; }
        }
        /// <summary>
        /// 民族
        /// </summary>
        public string Nation
        {
            get { return strNation; }
            set { strNation = value; }
        }
        /// <summary>
        /// 路址
        /// </summary>
        public string Address
        {
            get { return strAddress; }
            set { strAddress = value; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks
        {
            get { return strRemarks; }
            set { strRemarks = value; }
        }

        /// <summary>
        /// 开方医生
        /// </summary>
        public string PrescribingDoctor
        {
            // Each of the six staff roles has its own independent field. Filling one never fills
            // another, even when one person holds several roles.
            get { return strPrescribingDoctor; }
            set { strPrescribingDoctor = value; }
        }

        /// <summary>
        /// 审方医生
        /// </summary>
        public string ReviewDoctor
        {
            get { return strReviewDoctor; }
            set { strReviewDoctor = value; }
        }

        /// <summary>
        /// 收方药师
        /// </summary>
        public string Formal
        {
            get { return strFormal; }
            set { strFormal = value; }
        }

        /// <summary>
        /// 配方药师
        /// </summary>
        public string AllocateDruggist
        {
            get { return strAllocateDruggist; }
            set { strAllocateDruggist = value; }
        }

        /// <summary>
        /// 审方药师
        /// </summary>
        public string ReviewDruggist
        {
            get { return strReviewDruggist; }
            set { strReviewDruggist = value; }
        }

        /// <summary>
        /// 发药药师
        /// </summary>
        public string DruggistSender
        {
            get { return strDruggistSender; }
            set { strDruggistSender = value; }
        }

        /// <summary>
        /// 中药明细
        /// </summary>
        List<ChineseMedicine> medicineDetail = new List<ChineseMedicine>();
        /// <summary>
        /// 中药明细
        /// </summary>
        public List<ChineseMedicine> ChineseMedicineDetail
        {
            // The item list is created together with the instance, so a fresh prescription exposes
            // an empty list that is ready for Add. The getter returns that same list object, so
            // adding or removing through it changes this prescription directly. The setter
            // replaces the whole reference, including with null, after which adding items through
            // this property throws NullReferenceException.
            get { return medicineDetail; }
            set { medicineDetail = value; }
        }

        #endregion
    }

    /// <summary>
    /// 中药处方
    /// </summary>
    public class ChinesePrescriptionG : ChinesePrescription
    {
        /// <summary>
        /// 是否为免煎处方
        /// </summary>
        public bool IsPrescribe = false;
    }

    /// <summary>
    /// 药品类
    /// </summary>
    public class Medicine
    {
        #region 私有变量
        /// <summary>
        /// 默认日期
        /// </summary>
        private const string DEFALT_DATE = "1753-01-01";

        /// <summary>
        /// 关联的中间表ID（非数据库字段）
        /// </summary>
        public string RelationID = null;

        /// <summary>
        /// 药品ID
        /// </summary>
        private string strID = null;
        /// <summary>
        /// 药品名
        /// </summary>
        private string strDrugName = null;
        /// <summary>
        /// 药品规格
        /// </summary>
        private string strStandards = null;
        /// <summary>
        /// 药品数量
        /// </summary>
        private string strCount = null;
        /// <summary>
        /// 药品单位
        /// </summary>
        private string strUnit = null;
        /// <summary>
        /// 用法
        /// </summary>
        private string strUsage = null;

        /// <summary>
        /// 进价
        /// </summary>
        private float fInPrice = 0;
        /// <summary>
        /// 零售价
        /// </summary>
        private float fOutPrice = 0;
        /// <summary>
        /// 单位编码
        /// </summary>
        private string unitCode = "";
        /// <summary>
        /// 计划入库时间
        /// </summary>
        private DateTime inStorageDate = DateTime.Parse(DEFALT_DATE);
        /// <summary>
        /// 批价编码
        /// </summary>
        private string priceCode = "";
        #endregion

        #region 公有属性
        /// <summary>
        /// 药品ID
        /// </summary>
        public string ID
        {
            // The drug ID sits behind this property, while RelationID is a bare public field
            // beside it. Both are null on a new instance and are set independently of each other.
            get { return strID; }
            set { strID = value; }
        }
        /// <summary>
        /// 药品名
        /// </summary>
        public string DrugName
        {
            get { return strDrugName; }
            set { strDrugName = value; }
        }
        /// <summary>
        /// 药品规格
        /// </summary>
        public string Standards
        {
            // Standards exists only on Medicine. ChineseMedicine has the same members minus this
            // one, so moving data from a Medicine to a ChineseMedicine drops this value.
            get { return strStandards; }
            set { strStandards = value; }
        }
        /// <summary>
        /// 药品数量
        /// </summary>
        public string Count
        {
            // Count is text, so a line total such as Count "3" at an OutPrice of 12.5 gives 37.5
            // only after the caller parses Count. A null or non-numeric Count makes that parse
            // fail.
            get { return strCount; }
            set { strCount = value; }
        }
        /// <summary>
        /// 药品单位
        /// </summary>
        public string Unit
        {
            get { return strUnit; }
            set { strUnit = value; }
        }
        /// <summary>
        /// 用法
        /// </summary>
        public string Usage
        {
            get { return strUsage; }
            set { strUsage = value; }
        }
        /// <summary>
        /// 进价
        /// </summary>
        public float InPrice
        {
            // Both prices are single-precision floats that start at 0, so an item never given a
            // price reports 0 rather than failing. Float holds about seven significant digits, so
            // adding 0.1f ten times does not give exactly 1.0.
            get { return fInPrice; }
            set { fInPrice = value; }
        }
        /// <summary>
        /// 零售价
        /// </summary>
        public float OutPrice
        {
            get { return fOutPrice; }
            set { fOutPrice = value; }
        }
        /// <summary>
        /// 药品单位编码
        /// </summary>
        public string UnitCode
        {
            // UnitCode and PriceCode start as empty strings while the other text fields start
            // null, so a check for "not set" in this class must test for both null and empty.
            get { return unitCode; }
            set { unitCode = value; }
        }
        /// <summary>
        /// 计划入库时间
        /// </summary>
        public DateTime InStorageDate
        {
            // Each new instance parses DEFALT_DATE into this field, so an item never given a date
            // still holds that fixed date, not DateTime.MinValue. A check for an unset date must
            // compare against the same parsed constant.
            get { return inStorageDate; }
            set { inStorageDate = value; }
        }
        /// <summary>
        /// 批价编码
        /// </summary>
        public string PriceCode
        {
            // PriceCode is empty, not null, until assigned, which matches UnitCode and not the
            // other text fields.
            get { return priceCode; }
            set { priceCode = value; }
        }
        #endregion
    }

    /// <summary>
    /// 药品类
    /// </summary>
    public class ChineseMedicine
    {
        #region 私有变量
        /// <summary>
        /// 默认日期
        /// </summary>
        private const string DEFALT_DATE = "1753-01-01";

        /// <summary>
        /// 关联的中间表ID（非数据库字段）
        /// </summary>
        public string RelationID = null;

        /// <summary>
        /// 药品ID
        /// </summary>
        private string strID = null;
        /// <summary>
        /// 药品名
        /// </summary>
        private string strDrugName = null;
        /// <summary>
        /// 药品数量
        /// </summary>
        private string strCount = null;
        /// <summary>
        /// 药品单位
        /// </summary>
        private string strUnit = null;
        /// <summary>
        /// 用法
        /// </summary>
        private string strUsage = null;

        /// <summary>
        /// 进价
        /// </summary>
        private float fInPrice = 0;
        /// <summary>
        /// 零售价
        /// </summary>
        private float fOutPrice = 0;
        /// <summary>
        /// 单位编码
        /// </summary>
        private string unitCode = "";
        /// <summary>
        /// 计划入库时间
        /// </summary>
        private DateTime inStorageDate = DateTime.Parse(DEFALT_DATE);
        /// <summary>
        /// 批价编码
        /// </summary>
        private string priceCode = "";
        #endregion

        #region 公有属性
        /// <summary>
        /// 药品ID
        /// </summary>
        public string ID
        {
            // ChineseMedicine repeats Medicine member for member except Standards, and the two
            // share no base type. A member added or changed in one, such as a new price field,
            // must be repeated in the other to keep them aligned.
            get { return strID; }
            set { strID = value; }
        }
        /// <summary>
        /// 药品名
        /// </summary>
        public string DrugName
        {
            get { return strDrugName; }
            set { strDrugName = value; }
        }
        /// <summary>
        /// 药品数量
        /// </summary>
        public string Count
        {
            // Count is text here too, so quantities must be parsed before use, and null or blank
            // values pass through unchanged.
            get { return strCount; }
            set { strCount = value; }
        }
        /// <summary>
        /// 药品单位
        /// </summary>
        public string Unit
        {
            get { return strUnit; }
            set { strUnit = value; }
        }
        /// <summary>
        /// 用法
        /// </summary>
        public string Usage
        {
            get { return strUsage; }
            set { strUsage = value; }
        }
        /// <summary>
        /// 进价
        /// </summary>
        public float InPrice
        {
            // Prices default to 0 and are never derived from each other, so a retail price of 0
            // can sit beside a nonzero purchase price.
            get { return fInPrice; }
            set { fInPrice = value; }
        }
        /// <summary>
        /// 零售价
        /// </summary>
        public float OutPrice
        {
            get { return fOutPrice; }
            set { fOutPrice = value; }
        }
        /// <summary>
        /// 药品单位编码
        /// </summary>
        public string UnitCode
        {
            // UnitCode starts empty while Unit starts null, so the two can disagree on whether a
            // unit has been set.
            get { return unitCode; }
            set { unitCode = value; }
        }
        /// <summary>
        /// 计划入库时间
        /// </summary>
        public DateTime InStorageDate
        {
            // As in Medicine, every instance starts with DEFALT_DATE parsed at construction, and a
            // caller must assign the real date explicitly.
            get { return inStorageDate; }
            set { inStorageDate = value; }
        }
        /// <summary>
        /// 批价编码
        /// </summary>
        public string PriceCode
        {
            // PriceCode defaults to an empty string and has no link to either price field.
            get { return priceCode; }
            set { priceCode = value; }
        }
        #endregion
    }
}
