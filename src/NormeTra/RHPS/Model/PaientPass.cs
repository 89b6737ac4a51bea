/*
 * Carries a patient's identifiers and visit date and turns that date into a labelled line for the
 * record. The constructor resets every field, and GetMedicalRecordString reads VisitDate and
 * MedicalType to pick the label.
 */
namespace NormeTra.RHPS.Model
{
    /// <summary>
    /// 病历通行证
    /// </summary>
    public class PaientPass
    {
        // 病人姓名
        public string PatientName = "";

        // 病人编号
        public string PaientID = "";

        // 病历号
        public string MedicalRecordID = "";

        // 病历类型 0初诊 1复诊
        private string strMedicalType = "";

        // 就诊日期
        public string VisitDate = "2000-01-01";

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string MemberCardID = "";

        /// <summary>
        /// 医保卡号
        /// </summary>
        public string YBCardID = "";

        // 无服务器状态
        public bool IsServer = false;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PaientPass()
        {
            PaientID = "0";
            MedicalRecordID = "0";
            // This is assigned through the property, so the private field holds "0" after
            // construction.
            MedicalType = "0";
            VisitDate = "2000-01-01";
            MemberCardID = "";
            YBCardID = "";
            PatientName = "";
        }
        #endregion

        #region 属性
        /// <summary>
        /// 病历类型 0初诊 1复诊
        /// </summary>
        public string MedicalType
        {
            // A null or empty value reads as "0", so the switch below never sees an empty value.
            get { return string.IsNullOrEmpty(strMedicalType) ? "0" : strMedicalType; }
            set { strMedicalType = value; }
        }
        #endregion

        /// <summary>
        /// 返回初诊/复诊日期字符串
        /// </summary>
        public string GetMedicalRecordString()
        {
            string strRet = "";

            // The default date means no visit, so an instance still holding it returns an empty
            // string before the type is checked.
            if (VisitDate == "2000-01-01")
                return "";

            // Type "1" gives the first-visit label followed by VisitDate, "0" gives an empty
            // string, and any other value, for example "2", gives the follow-up label.
            switch (MedicalType)
            {
                case "0":
                    strRet = "";
                    break;
                case "1":
                    strRet = "初诊日期：" + VisitDate;
                    break;
                default:
                    strRet = "复诊日期：" + VisitDate;
                    break;
            }

            return strRet;
        }
    }
}
