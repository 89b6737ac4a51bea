/*
 * Follows one patient through PatientInfoView and MedicalRecordsEdit on a fresh Jet database
 * holding only the four tables they use. Saving the new patient fills in
 * UserLogin.CurrentPatient's ID, and the first record opened for that patient is typed as an
 * initial visit. Saving it sets the record ID, and opening again for the same patient gives a
 * follow-up. Setting MedicalType then reopens the first record. The two views share state only
 * through the static UserLogin.CurrentPatient and the PatientChange handler.
 */
using System;
using System.IO;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Model;
using Xunit;

namespace RHPS.Tests.Ctrl
{
    [Collection("Ctrl")]
    public class VisitRecordTests
    {
        [Fact]
        public void ANewPatientGetsAnInitialVisitThenAFollowUpOnTheSameRecord()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mdb");
            File.WriteAllBytes(file, new byte[0]);
            AccessSQLHelper.Connect("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file);
            AccessSQLHelper.ExecuteNonQuery("CREATE TABLE PatientInfo (ID VARCHAR(20), Name VARCHAR(20), Sex BIT, Age SINGLE, AgeUnit VARCHAR(4), Weight SINGLE, PersonID VARCHAR(20), Address VARCHAR(50), HealthyID VARCHAR(20), Nation VARCHAR(10), Telephone VARCHAR(20), LoginDate DATETIME)");
            AccessSQLHelper.ExecuteNonQuery("CREATE TABLE PatientInfoMedical (ID VARCHAR(20), BloodGroup VARCHAR(10), NativePlace VARCHAR(50), Occupation VARCHAR(20), MaritalStatus VARCHAR(10), AllergiesHistory VARCHAR(100), FeesType VARCHAR(10), ClassType VARCHAR(10), UnitName VARCHAR(50))");
            AccessSQLHelper.ExecuteNonQuery("CREATE TABLE MedicalRecords (PID VARCHAR(20), MID VARCHAR(20), RecordType INTEGER, VisitDate DATETIME, Subject VARCHAR(20), ChiefComplaint VARCHAR(190), PresentIllnessHistory TEXT, PastHistory TEXT, PersonalHistory VARCHAR(180), FamillyHistory VARCHAR(180), MenorrheaChildbearingHistory VARCHAR(180), PhysicalExamination TEXT, LaboratoryFindings TEXT, TherapeuticObservations VARCHAR(180), ClinicalDiagnosis VARCHAR(180), Doctor VARCHAR(20), Explain TEXT, Shared INTEGER, MRPicturePath VARCHAR(100))");
            AccessSQLHelper.ExecuteNonQuery("CREATE TABLE BaseInfo (Code VARCHAR(8), Name VARCHAR(60), ChsCode VARCHAR(30), MdsType CHAR(1), NodeType VARCHAR(2))");
            // Both statics are read by the views when they open and save, so they are set before
            // the views are built.
            UserLogin.CurrentPatient = new PaientPass();
            UserLogin.MdcUserID = 3;
            PatientInfoView patient = new PatientInfoView();
            MedicalRecordsEdit record = new MedicalRecordsEdit();
            // Whenever the patient changes, the record editor is reset to Empty, linking the two
            // views as the program would.
            patient.PatientChange += pid => record.State = ModeState.Empty;

            patient.Open();
            patient.PatientName = "张三";
            Assert.True(patient.Save());
            // The expected IDs embed today's date as yyMMdd.
            string day = DateTime.Now.ToString("yyMMdd");
            Assert.Equal(day + "003001", UserLogin.CurrentPatient.PaientID);

            record.Open();
            Assert.Equal("1", record.TypeCode);
            record.IChiefComplaint = "咳嗽三天";
            Assert.True(record.Save());
            Assert.Equal("B" + day + "03001", UserLogin.CurrentPatient.MedicalRecordID);

            // A new CurrentPatient carrying only the saved ID represents the same patient coming
            // back. With State Add, opening gives type "2" now that a record exists for that ID.
            UserLogin.CurrentPatient = new PaientPass { PaientID = day + "003001" };
            record.State = ModeState.Add;
            record.Open();
            Assert.Equal("2", record.TypeCode);
            Assert.True(record.Save());

            // With MedicalType "1" the editor opens the saved record, so the complaint and record
            // ID come back as first saved.
            UserLogin.CurrentPatient.MedicalType = "1";
            record.Open();
            Assert.Equal("咳嗽三天", record.IChiefComplaint);
            Assert.Equal("B" + day + "03001", record.ToUIMedicalRecords().MID);
        }
    }
}
