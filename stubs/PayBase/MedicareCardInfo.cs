/*
 * Stand-in for the insurance vendor's NormeTra.BRIMETEC.PayBase library: the card a plug-in read,
 * plus the visit details the program fills in before registering the patient.
 */
namespace NormeTra.BRIMETEC.PayBase
{
    public class MedicareCardInfo
    {
        public string CardID { get; set; }
        public string Name { get; set; }
        public string Sex { get; set; }
        public string Age { get; set; }
        public string Nation { get; set; }
        public string Address { get; set; }
        public string PersonID { get; set; }
        public string PatientID { get; set; }
        /// <summary>
        /// 支付方式名称
        /// </summary>
        public string PayName { get; set; }
        /// <summary>
        /// 姓名关联方式：本人 或 家庭成员
        /// </summary>
        public string Related { get; set; }
        public string RelatedName { get; set; }
        public string RelatedPatientID { get; set; }
        public string MedicalNoParameter { get; set; }
        public string DoctorNameParameter { get; set; }
        public string DoctorNoParameter { get; set; }
        public string DoctorNationID { get; set; }
        public string SubjectNoParameter { get; set; }
        public string SubjectNameParameter { get; set; }
    }
}
