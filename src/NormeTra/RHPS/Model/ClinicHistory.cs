using System;
using System.Collections.Generic;

namespace NormeTra.RHPS.Model
{
    /// <summary>
    /// 诊疗历史（报表数据）
    /// </summary>
    public class ClinicHistory
    {
        public string PatientID { get; set; }
        public string MedicalRecordID { get; set; }
        public string Name { get; set; }
        public string Sex { get; set; }
        public string Age { get; set; }
        public string Weight { get; set; }
        public string Nation { get; set; }
        public string PersonID { get; set; }
        public string HealthyID { get; set; }
        public string Address { get; set; }
        public string Telephone { get; set; }
        public string AllergiesHistory { get; set; }
        public string BloodGroup { get; set; }
        public string FeesType { get; set; }
        public string MaritalStatus { get; set; }
        public string NativePlace { get; set; }
        public string Occupation { get; set; }
        public ClinicInitialVisit ClinicInitialVisit { get; set; }
        public List<ClinicAppointmentOnly> ClinicAppointmentOnlyList { get; set; } = new List<ClinicAppointmentOnly>();
    }

    /// <summary>
    /// 初诊
    /// </summary>
    public class ClinicInitialVisit
    {
        public DateTime VisitDate { get; set; }
        public string Subject { get; set; }
        public string Doctor { get; set; }
        public string ChiefComplaint { get; set; }
        public string PresentIllnessHistory { get; set; }
        public string PastHistory { get; set; }
        public string PersonalHistory { get; set; }
        public string FamillyHistory { get; set; }
        public string MenorrheaChildbearingHistory { get; set; }
        public string PhysicalExamination { get; set; }
        public string LaboratoryFindings { get; set; }
        public string TherapeuticObservations { get; set; }
        public string ClinicalDiagnosis { get; set; }
        public string Explain { get; set; }
        public byte[] MRPicture { get; set; }
        public List<ClinicPrescription> PrescriptionList { get; set; }
        public List<ClinicChinesePrescription> ChinesePrescriptionList { get; set; }
    }

    /// <summary>
    /// 复诊
    /// </summary>
    public class ClinicAppointmentOnly : ClinicInitialVisit
    {
        public int InTurnVisit { get; set; }
    }

    /// <summary>
    /// 诊疗处方
    /// </summary>
    public class ClinicPrescription
    {
        public string PrescriptionID { get; set; }
        public DateTime PrescriptionDate { get; set; }
        public string PrescribingDoctor { get; set; }
        public string ReviewDoctor { get; set; }
        public string ReviewDruggist { get; set; }
        public string AllocateDruggist { get; set; }
        public string DruggistSender { get; set; }
        public string Formal { get; set; }
        public string Remarks { get; set; }
        public List<Medicine> MedicineDetail { get; set; } = new List<Medicine>();
    }

    /// <summary>
    /// 诊疗中药处方
    /// </summary>
    public class ClinicChinesePrescription
    {
        public string PrescriptionID { get; set; }
        public DateTime PrescriptionDate { get; set; }
        public string PrescribingDoctor { get; set; }
        public string ReviewDoctor { get; set; }
        public string ReviewDruggist { get; set; }
        public string AllocateDruggist { get; set; }
        public string DruggistSender { get; set; }
        public string Formal { get; set; }
        public string Remarks { get; set; }
        public string Recipes { get; set; }
        public List<ChineseMedicine> ChineseMedicineDetail { get; set; } = new List<ChineseMedicine>();
    }
}
