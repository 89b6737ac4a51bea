/*
 * Describes one herb line on a Chinese prescription. It mirrors the western drug line but has no
 * skin-test field and defaults TypeCode to "ZY". Text fields are unchecked strings: prices start
 * at 0, the code, spec and insurance fields start as empty strings, and ID, name, count, unit and
 * usage start as null. InStorageDate starts at the parsed DEFALT_DATE for each new instance.
 */
using System;

namespace NormeTra.RHPS.Model
{
    /// <summary>
    /// 中药
    /// </summary>
    public class ChineseMedicine
    {
        //资料库没有日期值取DEFALT_DATE
        private const string DEFALT_DATE = "1753-01-01";

        #region  属性

        /// <summary>
        /// 规范关系ID
        /// </summary>
        public string RelationID;

        // 编码ID
        private string strID;

        public string ID
        {
            get { return strID; }
            set { strID = value; }
        }

        // 序号
        private int displayIndex = 0;

        /// <summary>
        /// DisplayIndex starts at 0, and nothing here keeps it unique or ordered.
        /// </summary>
        public int DisplayIndex
        {
            get { return displayIndex; }
            set { displayIndex = value; }
        }

        // 药名
        private string strDrugName;

        public string DrugName
        {
            get { return strDrugName; }
            set { strDrugName = value; }
        }

        // 份数
        private string strCount;

        /// <summary>
        /// Count is text, so the amount for each herb is not parsed or checked here.
        /// </summary>
        public string Count
        {
            get { return strCount; }
            set { strCount = value; }
        }

        // 单位
        private string strUnit;

        public string Unit
        {
            get { return strUnit; }
            set { strUnit = value; }
        }

        // 用法
        private string strUsage;

        public string Usage
        {
            get { return strUsage; }
            set { strUsage = value; }
        }

        // 收货价
        private float fInPrice = 0;

        /// <summary>
        /// Both prices start at 0, so a line whose prices were never set reads 0 rather than
        /// failing.
        /// </summary>
        public float InPrice
        {
            get { return fInPrice; }
            set { fInPrice = value; }
        }

        // 零售价
        private float fOutPrice = 0;

        public float OutPrice
        {
            get { return fOutPrice; }
            set { fOutPrice = value; }
        }

        // 入库日期
        private DateTime inStorageDate = DateTime.Parse(DEFALT_DATE);

        /// <summary>
        /// An unset stock-in date holds the DEFALT_DATE value rather than DateTime.MinValue.
        /// </summary>
        public DateTime InStorageDate
        {
            get { return inStorageDate; }
            set { inStorageDate = value; }
        }

        // 剂型
        private string unitCode = "";

        public string UnitCode
        {
            get { return unitCode; }
            set { unitCode = value; }
        }

        // 价格代码
        private string priceCode = "";

        public string PriceCode
        {
            get { return priceCode; }
            set { priceCode = value; }
        }

        //规格
        private string standards = "";

        /// <summary>
        /// 规格
        /// </summary>
        public string Standards
        {
            // Standards starts empty here, while on the western drug line it starts null.
            get { return standards; }
            set { standards = value; }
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
        private string typeCode = "ZY";

        /// <summary>
        /// Defaults to "ZY" rather than empty, so a herb line built without setting a type already
        /// carries that code.
        /// </summary>
        public string TypeCode
        {
            get { return typeCode; }
            set { typeCode = value; }
        }

        #endregion
    }
}
