/*
 * Carries the identifiers of one visit between callers as public fields, with no logic beyond
 * defaults, so every text field of a new instance is non-null.
 */
namespace CalmeVik.RHPS.Model
{
    /// <summary>
    /// 就诊参数
    /// </summary>
    public class PaientPass
    {
        /// <summary>
        /// 患者ID
        /// </summary>
        public string PaientID = string.Empty;
        /// <summary>
        /// 病历号
        /// </summary>
        public string MedicalRecordID = string.Empty;
        /// <summary>
        /// 就诊类型
        /// </summary>
        public string MedicalType = string.Empty;
        /// <summary>
        /// 就诊日期
        /// </summary>
        public string VisitDate = "2000-01-01";
        /// <summary>
        /// 是否为服务器端
        /// </summary>
        public bool IsServer = false;
        /// <summary>
        /// 会员卡ID
        /// </summary>
        public string MemberCardID = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PaientPass()
        {
            // Field initializers run before this body, so the empty-string IDs become "0" here. An
            // unset ID therefore reads "0", not empty.
            PaientID = "0";
            MedicalRecordID = "0";
            MedicalType = "0";
            VisitDate = "2000-01-01";
            MemberCardID = string.Empty;
        }
    }
}
