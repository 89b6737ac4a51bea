/*
 * Describes one western drug or material line on a prescription: identity, name, spec, quantity,
 * unit, usage, skin-test note, buy and retail prices, form code, stock-in date, price code,
 * insurance code and type. Count is text too, so the quantity is not parsed here. Prices start at
 * 0 and the code fields at an empty string, while ID, name and the other text fields read null
 * until set. InStorageDate starts at DEFALT_DATE, which is parsed once for each new instance.
 */
using System;

namespace NormeTra.RHPS.Model
{
    /// <summary>
    /// 西药,材 
    /// </summary>
    public class Medicine
    {
        //资料库没有日期值取DEFALT_DATE
        private const string DEFALT_DATE = "1753-01-01";

        #region  属性

        // 规范关系ID
        public string RelationID;

        // 编码ID
        private string strID;

        /// <summary>
        /// 编码ID
        /// </summary>
        public string ID
        {
            get { return strID; }
            set { strID = value; }
        }

        // 药名
        private string strDrugName;

        /// <summary>
        /// 药名
        /// </summary>
        public string DrugName
        {
            get { return strDrugName; }
            set { strDrugName = value; }
        }

        // 规格
        private string strStandards;

        /// <summary>
        /// 规格
        /// </summary>
        public string Standards
        {
            get { return strStandards; }
            set { strStandards = value; }
        }

        // 序号
        private int displayIndex = 0;

        /// <summary>
        /// 序号
        /// </summary>
        public int DisplayIndex
        {
            // DisplayIndex starts at 0 and is not kept unique or in sequence here, so ordering
            // lines is up to the caller.
            get { return displayIndex; }
            set { displayIndex = value; }
        }

        // 份数
        private string strCount;

        /// <summary>
        /// 份数
        /// </summary>
        public string Count
        {
            // Count is a string, so a quantity such as "2" is stored as text and must be parsed by
            // whoever does arithmetic with it.
            get { return strCount; }
            set { strCount = value; }
        }

        // 单位
        private string strUnit;

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get { return strUnit; }
            set { strUnit = value; }
        }

        // 用法
        private string strUsage;

        /// <summary>
        /// 用法
        /// </summary>
        public string Usage
        {
            get { return strUsage; }
            set { strUsage = value; }
        }

        // 皮试
        private string strSkinTest;

        /// <summary>
        /// 皮试
        /// </summary>
        public string SkinTest
        {
            get { return strSkinTest; }
            set { strSkinTest = value; }
        }

        // 收货价
        private float fInPrice = 0;

        /// <summary>
        /// 收货价
        /// </summary>
        public float InPrice
        {
            // Both prices are float and start at 0, so a price that was never set reads 0 rather
            // than raising an error.
            get { return fInPrice; }
            set { fInPrice = value; }
        }

        // 零售价
        private float fOutPrice = 0;

        /// <summary>
        /// 零售价
        /// </summary>
        public float OutPrice
        {
            get { return fOutPrice; }
            set { fOutPrice = value; }
        }

        // 剂型
        private string unitCode="";

        /// <summary>
        /// 剂型
        /// </summary>
        public string UnitCode
        {
            // UnitCode and PriceCode start as empty strings rather than null, so they can be
            // compared or trimmed without a null check.
            get { return unitCode; }
            set { unitCode = value; }
        }

        // 入库日期
        private DateTime inStorageDate = DateTime.Parse(DEFALT_DATE);

        /// <summary>
        /// 入库日期
        /// </summary>
        public DateTime InStorageDate
        {
            // A new instance holds the DEFALT_DATE value, parsed from text, as its stock-in date,
            // so an unset date is that fixed date and not DateTime.MinValue.
            get { return inStorageDate; }
            set { inStorageDate = value; }
        }

        // 价格代码
        private string priceCode = "";

        /// <summary>
        /// 价格代码
        /// </summary>
        public string PriceCode
        {
            get { return priceCode; }
            set { priceCode = value; }
        }

        //医保
        private string mdicalInsuranceID = "";

        /// <summary>
        /// 医保
        /// </summary>
        public string MedicalInsuranceID
        {
            get { return mdicalInsuranceID; }
            set { mdicalInsuranceID = value; }
        }

        // 药品类型
        private string typeCode = "";

        /// <summary>
        /// 药品类型
        /// </summary>
        public string TypeCode
        {
            // TypeCode starts empty here, whereas the Chinese herb line defaults to "ZY".
            get { return typeCode; }
            set { typeCode = value; }
        }

        #endregion

        #region  构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public Medicine()
        { }

        #endregion
    }
}
