/*
 * Groups what a postponed prescription needs: the pass, the patient, the prescription, both drug
 * line lists and two medical record wrappers. Patient and Prescription start null, while the pass,
 * lists and wrappers are created up front.
 */
using System;
using System.Collections.Generic;
using NormeTra.BRIMETEC.Model;

namespace NormeTra.RHPS.Model
{
    public class PrescriptionDelay
    {
        /// <summary>
        /// Starts as an empty string, not null, and no allowed values are defined for it here.
        /// </summary>
        public string IsPrescriptionAdd = "";

        public PaientPass PaientPass = new PaientPass();
        public PatientInfo Patient = null;
        public PrescriptionInfo Prescription = null;
        public List<ChineseMedicine> ChineseMedicineDetail = new List<ChineseMedicine>();
        public List<Medicine> MedicineDetail = new List<Medicine>();
        public PatientMR PatientMedicalRecord = new PatientMR();
        public MedicalRecordsInfo MedicalRecord = new MedicalRecordsInfo();

        public PrescriptionDelay()
        { }
    }

    public class MedicalRecordsInfo
    {
        public string ModeState = "";
        public string TypeCode = "";

        /// <summary>
        /// This starts null even though PrescriptionDelay creates the wrapper itself.
        /// </summary>
        public MedicalRecords MedicalRecords = null;
        
        public MedicalRecordsInfo()
        { }
    }

    public class PatientMR
    {
        public PatientInfo PatientInfo = null;
        public PatientInfoMedical PatientInfoMedical = null;

        public PatientMR()
        { }
    }
}
