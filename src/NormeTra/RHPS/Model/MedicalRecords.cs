using System;

namespace NormeTra.RHPS.Model
{
    /// <summary>
    ///  病历
    /// </summary>
    public class MedicalRecords
    {
        public string PID = "";
        public string MID = "";
        public int RecordType = 0;
        public DateTime VisitDate = DateTime.Now;
        public string Subject = "";
        public string ChiefComplaint = "";
        public string PresentIllnessHistory = "";
        public string PastHistory = "";
        public string PersonalHistory = "";
        public string FamillyHistory = "";
        public string MenorrheaChildbearingHistory = "";
        public string PhysicalExamination = "";
        public string LaboratoryFindings = "";
        public string TherapeuticObservations = "";
        public string ClinicalDiagnosis = "";
        public string Explain = "";
        public string Doctor = "";
        public int Shared = 0;
        public string MRPicturePath = "";
    }
}
