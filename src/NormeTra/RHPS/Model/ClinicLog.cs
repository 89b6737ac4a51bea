using System;

namespace NormeTra.RHPS.Model
{
    /// <summary>
    /// 门诊日志
    /// </summary>
    public class ClinicLog
    {
        public string PID { get; set; }
        public string MID { get; set; }
        public string Name { get; set; }
        public string Sex { get; set; }
        public float Age { get; set; }
        public string AgeUnit { get; set; }
        public float Weight { get; set; }
        public string Nation { get; set; }
        public string PersonID { get; set; }
        public string HealthyID { get; set; }
        public string Address { get; set; }
        public DateTime LoginDate { get; set; }
        public string RecordType { get; set; }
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
    }
}
