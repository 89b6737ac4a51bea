/*
 * Holds one injectable drug row within a grouped clinic order, with its group identity and
 * position, drug details, quantity, prices and sums, insurance and type codes, stock-in date and
 * prescription link. Each property reads and writes its backing field directly with no validation,
 * so any value is stored exactly as given, including null, negative or out-of-range values. The
 * defaults are empty strings rather than null, zeros for numbers, one for the display index, and a
 * fixed sentinel for the date.
 */
using System;

namespace NormeTra.RHPS.Model
{
    public class ClinicInjection
    {
        private string groupID = "";

        public string GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }

        private string groupName = "";

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        /// <summary>
        /// Defaults to 1, so a new row counts as the first position until it is assigned; the
        /// setter also accepts zero or negative values unchanged.
        /// </summary>
        private int displayIndex = 1;
        /// <summary>
        /// 组中显示位置
        /// </summary>
        public int DisplayIndex
        {
            get { return displayIndex; }
            set { displayIndex = value; }
        }

        string strID = "";
        public string ID
        {
            get { return strID; }
            set { strID = value; }
        }
        string strDrugName = "";
        public string DrugName
        {
            get { return strDrugName; }
            set { strDrugName = value; }
        }
        string strStandards = "";
        public string Standards
        {
            get { return strStandards; }
            set { strStandards = value; }
        }
        /// <summary>
        /// Quantity is stored as text, not as a number, so nothing is parsed here and any
        /// arithmetic on it must parse it first.
        /// </summary>
        string strCount = "";
        public string Count
        {
            get { return strCount; }
            set { strCount = value; }
        }
        string strUnit = "";
        public string Unit
        {
            get { return strUnit; }
            set { strUnit = value; }
        }
        string strUsage = "";
        public string Usage
        {
            get { return strUsage; }
            set { strUsage = value; }
        }
        string strUseWay = "";
        public string UseWay
        {
            get { return strUseWay; }
            set { strUseWay = value; }
        }
        string strSkinTest = "";
        public string SkinTest
        {
            get { return strSkinTest; }
            set { strSkinTest = value; }
        }
        string strUnitCode = "";
        public string UnitCode
        {
            get { return strUnitCode; }
            set { strUnitCode = value; }
        }
        float fInPrice = 0;
        public float InPrice
        {
            get { return fInPrice; }
            set { fInPrice = value; }
        }
        float fOutPrice = 0;
        public float OutPrice
        {
            get { return fOutPrice; }
            set { fOutPrice = value; }
        }
        /// <summary>
        /// No property computes MdcSum or MdcCostSum from the prices and Count, so each holds only
        /// what a caller assigns.
        /// </summary>
        float fMdcSum = 0;
        public float MdcSum
        {
            get { return fMdcSum; }
            set { fMdcSum = value; }
        }
        float fMdcCostSum = 0;
        public float MdcCostSum
        {
            get { return fMdcCostSum; }
            set { fMdcCostSum = value; }
        }
        string strMedicalInsuranceID = "";
        public string MedicalInsuranceID
        {
            get { return strMedicalInsuranceID; }
            set { strMedicalInsuranceID = value; }
        }
        string strTypeCode = "";
        public string TypeCode
        {
            get { return strTypeCode; }
            set { strTypeCode = value; }
        }
        //资料库没有日期值取DEFALT_DATE
        private const string DEFALT_DATE = "1753-01-01";
        /// <summary>
        /// The constant is parsed each time an instance is built, so a fresh object's date equals
        /// DateTime.Parse(DEFALT_DATE), which lets a caller recognise a row with no stored date.
        /// </summary>
        DateTime inStorageDate = DateTime.Parse(DEFALT_DATE);
        public DateTime InStorageDate
        {
            get { return inStorageDate; }
            set { inStorageDate = value; }
        }
        string strPrescriptionID = "";
        public string PrescriptionID
        {
            get { return strPrescriptionID; }
            set { strPrescriptionID = value; }
        }
        /// <summary>
        /// This field is never updated from any collection; it keeps whatever count a caller sets,
        /// or 0.
        /// </summary>
        int groupItemCount = 0;
        /// <summary>
        /// 组中项数
        /// </summary>
        public int GroupItemCount
        {
            get { return groupItemCount; }
            set { groupItemCount = value; }
        }
    }
}
