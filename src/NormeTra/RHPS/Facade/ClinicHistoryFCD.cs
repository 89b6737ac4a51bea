/*
 * Builds clinic history objects for one patient by merging rows from the patient info, patient
 * medical info, medical record and prescription tables into ClinicHistory, ClinicInitialVisit and
 * ClinicAppointmentOnly objects. Every lookup checks UserLogin.CurrentPatient.IsServer and queries
 * either the G-prefixed BLL class or the plain one, so that flag must be set before any call. The
 * one-argument overload lists a patient's record IDs and builds one history per ID through the
 * two-argument overload. The three-argument overload builds a single history from record type 1
 * plus one chosen type. Prescriptions and their medicine lines are loaded per record type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS.Facade
{
    public class ClinicHistoryFCD
    {
        /// <summary>
        /// Static and shared by all callers; when true, every history built afterwards carries the
        /// name masked by HideName instead of the stored name. It must be set before the Get calls
        /// it should affect.
        /// </summary>
        public static bool IsPatientNameHide = false;

        /// <summary>
        /// 获取一个病人的病历记录
        /// </summary>
        /// <param name="pid">病人ID</param>
        /// <returns>病人的病历记录</returns>
        public static List<ClinicHistory> GetClinicHistoryList(string pid)
        {
            List<ClinicHistory> lstClinicHistory = new List<ClinicHistory>();
            MedicalRecordsBLL medicalRecordsBLL = new MedicalRecordsBLL();
            GMedicalRecordsBLL gmedicalRecordsBLL = new GMedicalRecordsBLL();
            DataTable dtMredicalRecords = new DataTable();

            if (UserLogin.CurrentPatient.IsServer)
            {
                dtMredicalRecords = gmedicalRecordsBLL.GetMedicalRecordsMID(pid);
            }
            else
            {
                dtMredicalRecords = medicalRecordsBLL.GetMedicalRecordsMID(pid);
            }
            // Each row of the MID table becomes one history. The two-argument overload always
            // returns a list with exactly one item, so the result has one entry per record ID, in
            // table order; an empty table gives an empty list.
            foreach (DataRow curRow in dtMredicalRecords.Rows)
            {
                List<ClinicHistory> lstItem = GetClinicHistoryList(pid, curRow["MID"].ToString());
                if (lstItem.Count > 0)
                {
                    lstClinicHistory.Add(lstItem[0]);
                }
            }
            return lstClinicHistory;
        }

        /// <summary>
        /// Keeps the first character and replaces every later character with "某", so a
        /// three-character name becomes its first character followed by "某某". An empty name returns
        /// "", and a null name throws on the Length access.
        /// </summary>
        private static string HideName(string name)
        {
            string strName = "";
            for (int i = 0; i < name.Length; i++)
            {
                if (i == 0)
                {
                    strName = name.Substring(0, 1);
                }
                else
                {
                    strName += "某";
                }
            }
            return strName;
        }
        /// <summary>
        /// 获取一个病人的病历记录
        /// </summary>
        /// <param name="pid">病人ID</param>
        /// <param name="mid">病历ID</param>
        /// <returns>病人的病历记录</returns>
        public static List<ClinicHistory> GetClinicHistoryList(string pid,string mid)
        {
            // Returns a one-item list holding a single ClinicHistory that merges patient data,
            // medical data and every medical record row for the given patient and record ID.
            List<ClinicHistory> lstClinicHistory = new List<ClinicHistory>();
            ClinicHistory curItem = new ClinicHistory();
            DataRow curRow = null;
            DataTable dt = new DataTable();

            PatientInfoBLL pinfoBLL = new PatientInfoBLL();
            GPatientInfoBLL gpinfoBLL = new GPatientInfoBLL();
            if (UserLogin.CurrentPatient.IsServer)
            {
                dt = gpinfoBLL.GetPatientInfoByID(pid);
            }
            else
            {
                dt = pinfoBLL.GetPatientInfoByID(pid);
            }
            // Only the first patient row is used. With no row, the patient fields keep their
            // defaults and PatientID stays unset, although MedicalRecordID is still filled below.
            if (dt.Rows.Count > 0)
            {
                curRow = dt.Rows[0];
                curItem.HealthyID = curRow["HealthyID"].ToString();
                curItem.Address = curRow["Address"].ToString();
                // Age and unit are joined with no separator, so Age 35 with a unit column value
                // appends that unit directly after "35".
                curItem.Age = curRow["Age"].ToString() + curRow["AgeUnit"].ToString();
                curItem.Name = curRow["Name"].ToString();
                if (IsPatientNameHide)
                {
                    curItem.Name = HideName(curRow["Name"].ToString());
                }
                curItem.Telephone = curRow["Telephone"].ToString();
                // The Sex column is read as a boolean: true maps to "男" and false to "女". A DBNull
                // value makes Convert.ToBoolean throw.
                if (Convert.ToBoolean(curRow["Sex"]))
                {
                    curItem.Sex = "男";
                }
                else
                {
                    curItem.Sex = "女";
                }
                curItem.PersonID = curRow["PersonID"].ToString();
                curItem.Weight = curRow["Weight"].ToString();
                curItem.Nation = curRow["Nation"].ToString();
                curItem.PatientID = pid;
            }
            curItem.MedicalRecordID = mid;
            PatientInfoMedicalBLL pimBLL = new PatientInfoMedicalBLL();
            GPatientInfoMedicalBLL gpimBLL = new GPatientInfoMedicalBLL();
            // dt is reused here, so the patient info table from the previous step is no longer
            // reachable after this assignment.
            if (UserLogin.CurrentPatient.IsServer)
            {
                dt = gpimBLL.GetPatientInfoByID(pid);
            }
            else
            {
                dt = pimBLL.GetPatientInfoByID(pid);
            }
            if (dt.Rows.Count > 0)
            {
                curRow = dt.Rows[0];
                curItem.AllergiesHistory = curRow["AllergiesHistory"].ToString();
                curItem.BloodGroup = curRow["BloodGroup"].ToString();
                curItem.MaritalStatus = curRow["MaritalStatus"].ToString();
                curItem.NativePlace = curRow["NativePlace"].ToString();
                curItem.Occupation = curRow["Occupation"].ToString();
                curItem.FeesType = curRow["FeesType"].ToString();
            }
            MedicalRecordsBLL mBLL = new MedicalRecordsBLL();
            GMedicalRecordsBLL gmBLL = new GMedicalRecordsBLL();
            // The record query is filtered by the current UserLogin.MdcUserName, so records
            // outside that filter are left out of the history.
            if (UserLogin.CurrentPatient.IsServer)
            {
                dt = gmBLL.GetMedicalRecords(pid, mid, UserLogin.MdcUserName);
            }
            else
            {
                dt = mBLL.GetMedicalRecords(pid, mid, UserLogin.MdcUserName);
            }
            foreach (DataRow curRowMR in dt.Rows)
            {
                // Record types "0" and "1" fill the single ClinicInitialVisit slot. If several
                // such rows come back, each one overwrites the previous, so the last row wins. Any
                // other type is appended to the appointment list.
                if (curRowMR["RecordType"].ToString().Equals("0") | curRowMR["RecordType"].ToString().Equals("1"))
                {
                    // The visit object must be assigned before its prescription lists are set on
                    // the next lines. The RecordType string is passed on unchanged and parsed as
                    // an int inside the prescription loaders.
                    curItem.ClinicInitialVisit = ToClinicInitialVisit(curRowMR);
                    curItem.ClinicInitialVisit.PrescriptionList = GetClinicPrescription(pid, mid, curRowMR["RecordType"].ToString());
                    curItem.ClinicInitialVisit.ChinesePrescriptionList = GetClinicChinesePrescription(pid, mid, curRowMR["RecordType"].ToString());
                }
                else
                {
                    // Each non-initial row keeps its own prescriptions, loaded with that row's
                    // RecordType. The list order follows the order of the returned rows.
                    ClinicAppointmentOnly tmpMR = ToClinicAppointmentOnly(curRowMR);
                    tmpMR.PrescriptionList = GetClinicPrescription(pid, mid, curRowMR["RecordType"].ToString());
                    tmpMR.ChinesePrescriptionList = GetClinicChinesePrescription(pid, mid, curRowMR["RecordType"].ToString());
                    curItem.ClinicAppointmentOnlyList.Add(tmpMR);
                }
            }
            lstClinicHistory.Add(curItem);
            return lstClinicHistory;
        }
        /// <summary>
        /// Copies one medical record row into a ClinicAppointmentOnly. InTurnVisit takes the
        /// numeric RecordType, so a non-numeric value makes int.Parse throw.
        /// </summary>
        private static ClinicAppointmentOnly ToClinicAppointmentOnly(DataRow curRowMR)
        {
            ClinicAppointmentOnly curItem = new ClinicAppointmentOnly();
            curItem.InTurnVisit =  int.Parse( curRowMR["RecordType"].ToString());
            curItem.Subject = curRowMR["Subject"].ToString();
            // VisitDate is parsed from its string form. A DBNull value becomes "", and
            // DateTime.Parse then throws a FormatException.
            curItem.VisitDate = DateTime.Parse(curRowMR["VisitDate"].ToString());
            curItem.ChiefComplaint = curRowMR["ChiefComplaint"].ToString();
            curItem.PresentIllnessHistory = curRowMR["PresentIllnessHistory"].ToString();
            curItem.PastHistory = curRowMR["PastHistory"].ToString();
            curItem.PersonalHistory = curRowMR["PersonalHistory"].ToString();
            curItem.FamillyHistory = curRowMR["FamillyHistory"].ToString();
            curItem.MenorrheaChildbearingHistory = curRowMR["MenorrheaChildbearingHistory"].ToString();
            curItem.PhysicalExamination = curRowMR["PhysicalExamination"].ToString();
            curItem.LaboratoryFindings = curRowMR["LaboratoryFindings"].ToString();
            curItem.ClinicalDiagnosis = curRowMR["ClinicalDiagnosis"].ToString();
            curItem.Doctor = curRowMR["Doctor"].ToString();
            curItem.TherapeuticObservations = curRowMR["TherapeuticObservations"].ToString();
            curItem.Explain = curRowMR["Explain"].ToString();
            // The picture is loaded from the stored path through Tool.GetBitmapByte rather than
            // read from the row itself.
            curItem.MRPicture = Tool.GetBitmapByte(curRowMR["MRPicturePath"].ToString());
            return curItem;
        }
        /// <summary>
        /// 转化为首诊数据结构
        /// </summary>
        private static ClinicInitialVisit ToClinicInitialVisit(DataRow curRowMR)
        {
            // Same column mapping as ToClinicAppointmentOnly but without InTurnVisit, because the
            // initial visit is kept in its own slot rather than in a numbered list.
            ClinicInitialVisit curItem = new ClinicInitialVisit();
            curItem.Subject = curRowMR["Subject"].ToString();
            curItem.VisitDate = DateTime.Parse(curRowMR["VisitDate"].ToString());
            curItem.ChiefComplaint = curRowMR["ChiefComplaint"].ToString();
            curItem.PresentIllnessHistory = curRowMR["PresentIllnessHistory"].ToString();
            curItem.PastHistory = curRowMR["PastHistory"].ToString();
            curItem.PersonalHistory = curRowMR["PersonalHistory"].ToString();
            curItem.FamillyHistory = curRowMR["FamillyHistory"].ToString();
            curItem.MenorrheaChildbearingHistory = curRowMR["MenorrheaChildbearingHistory"].ToString();
            curItem.PhysicalExamination = curRowMR["PhysicalExamination"].ToString();
            curItem.LaboratoryFindings = curRowMR["LaboratoryFindings"].ToString();
            curItem.ClinicalDiagnosis = curRowMR["ClinicalDiagnosis"].ToString();
            curItem.Doctor = curRowMR["Doctor"].ToString();
            curItem.TherapeuticObservations = curRowMR["TherapeuticObservations"].ToString();
            curItem.Explain = curRowMR["Explain"].ToString();
            curItem.MRPicture = Tool.GetBitmapByte(curRowMR["MRPicturePath"].ToString());
            return curItem;
        }


        /// <summary>
        /// Builds one history for a single follow-up view. The initial visit always comes from
        /// record type 1, and the appointment list gets at most one entry of the requested type.
        /// Patient data is loaded the same way as in the two-argument overload.
        /// </summary>
        public static List<ClinicHistory> GetClinicHistoryList(string pid , string mid,string type)
        {
            List<ClinicHistory> lstClinicHistory = new List<ClinicHistory>();
            ClinicHistory curItem = new ClinicHistory();
            DataRow curRow = null;
            DataTable dt = new DataTable();

            PatientInfoBLL pinfoBLL = new PatientInfoBLL();
            GPatientInfoBLL gpinfoBLL=new GPatientInfoBLL();
            if (UserLogin.CurrentPatient.IsServer)
            {
                dt = gpinfoBLL.GetPatientInfoByID(pid);
            }
            else
            {
                dt = pinfoBLL.GetPatientInfoByID(pid);
            }
            if (dt.Rows.Count > 0)
            {
                curRow = dt.Rows[0];
                curItem.HealthyID = curRow["HealthyID"].ToString();
                curItem.Address = curRow["Address"].ToString();
                curItem.Telephone = curRow["Telephone"].ToString();
                curItem.Age = curRow["Age"].ToString() + curRow["AgeUnit"].ToString();
                curItem.Name = curRow["Name"].ToString();
                if (IsPatientNameHide)
                {
                    curItem.Name = HideName(curRow["Name"].ToString());
                }
                if (Convert.ToBoolean(curRow["Sex"]))
                {
                    curItem.Sex = "男";
                }
                else
                {
                    curItem.Sex = "女";
                }
                curItem.PersonID = curRow["PersonID"].ToString();
                curItem.Weight = curRow["Weight"].ToString();
                curItem.Nation = curRow["Nation"].ToString();
                curItem.PatientID = pid;
            }
            curItem.MedicalRecordID = mid;
            PatientInfoMedicalBLL pimBLL = new PatientInfoMedicalBLL();
            GPatientInfoMedicalBLL gpimBLL = new GPatientInfoMedicalBLL();
            if (UserLogin.CurrentPatient.IsServer)
            {
                dt = gpimBLL.GetPatientInfoByID(pid);
            }
            else
            {
                dt = pimBLL.GetPatientInfoByID(pid);
            }
            if (dt.Rows.Count > 0)
            {
                curRow = dt.Rows[0];
                curItem.AllergiesHistory = curRow["AllergiesHistory"].ToString();
                curItem.BloodGroup = curRow["BloodGroup"].ToString();
                curItem.MaritalStatus = curRow["MaritalStatus"].ToString();
                curItem.NativePlace = curRow["NativePlace"].ToString();
                curItem.Occupation = curRow["Occupation"].ToString();
                curItem.FeesType = curRow["FeesType"].ToString();
            }
            MedicalRecordsBLL mBLL = new MedicalRecordsBLL();
            GMedicalRecordsBLL gmBLL = new GMedicalRecordsBLL();
            if (UserLogin.CurrentPatient.IsServer)
            {
                // This query passes the numeric record type 1 instead of the user name used in the
                // two-argument overload. Only the first matching row is used.
                dt = gmBLL.GetMedicalRecords(pid, mid, 1);
            }
            else
            {
                dt = mBLL.GetMedicalRecords(pid, mid, 1);
            }
            DataRow curRowMR = null;
            // Without a type-1 row, ClinicInitialVisit keeps its default value. The prescriptions
            // are fetched with type "1" to match this record.
            if (dt.Rows.Count > 0)
            {
                curRowMR = dt.Rows[0];
                curItem.ClinicInitialVisit = ToClinicInitialVisit(curRowMR);
                curItem.ClinicInitialVisit.PrescriptionList = GetClinicPrescription(pid, mid,"1");
                curItem.ClinicInitialVisit.ChinesePrescriptionList = GetClinicChinesePrescription(pid, mid, "1");
            }
            // type must parse as an int, or int.Parse throws. If type is "1", the same record also
            // appears as the single appointment entry.
            if (UserLogin.CurrentPatient.IsServer)
            {
                dt = gmBLL.GetMedicalRecords(pid, mid, int.Parse(type));
            }
            else
            {
                dt = mBLL.GetMedicalRecords(pid, mid, int.Parse(type));
            }
            // Only the first row of the requested type is added, so the appointment list ends with
            // zero or one item.
            if (dt.Rows.Count > 0)
            {
                curRowMR = dt.Rows[0];
                ClinicAppointmentOnly tmpMR = ToClinicAppointmentOnly(curRowMR);
                tmpMR.PrescriptionList = GetClinicPrescription(pid, mid, type);
                tmpMR.ChinesePrescriptionList = GetClinicChinesePrescription(pid, mid, type);
                curItem.ClinicAppointmentOnlyList.Add(tmpMR);
            }
            lstClinicHistory.Add(curItem);
            return lstClinicHistory;
        }

        /// <summary>
        /// 获取诊疗处方
        /// </summary>
        /// <param name="pid">病人ID</param>
        /// <param name="mid">病历ID</param>
        /// <param name="type">病历类型</param>
        private static List<ClinicPrescription> GetClinicPrescription(string pid, string mid, string type)
        {
            // Loads the prescriptions whose type filter is "X" for the record and record type,
            // each with its medicine lines. An empty table gives an empty list.
            List<ClinicPrescription> lstClinicPrescription = new List<ClinicPrescription>();
            PrescriptionInfoBLL prescriptionInfoBLL = new PrescriptionInfoBLL();
            GPrescriptionInfoBLL gprescriptionInfoBLL=new GPrescriptionInfoBLL();
            DataTable dtMR = new DataTable();
            if (UserLogin.CurrentPatient.IsServer)
            {
                // type is parsed here, so a non-numeric record type throws before any query runs.
                dtMR = gprescriptionInfoBLL.GetPrescriptionInfo(pid, mid, int.Parse(type), "X");
            }
            else
            {
                dtMR = prescriptionInfoBLL.GetPrescriptionInfo(pid, mid, int.Parse(type), "X");
            }
            foreach (DataRow curRow in dtMR.Rows)
            {
                ClinicPrescription item = new ClinicPrescription();
                item.AllocateDruggist = curRow["AllocateDruggist"].ToString();
                item.DruggistSender = curRow["DruggistSender"].ToString();
                item.Formal = curRow["Formal"].ToString();
                item.PrescriptionID = curRow["ID"].ToString();
                item.PrescribingDoctor = curRow["PrescribingDoctor"].ToString();
                // Convert.ToDateTime is applied to the raw column value, so a DBNull date throws
                // instead of giving a default.
                item.PrescriptionDate = Convert.ToDateTime(curRow["PrescriptionDate"]);

                item.Remarks = curRow["Remark"].ToString();
                item.ReviewDoctor = curRow["ReviewDoctor"].ToString();
                item.ReviewDruggist = curRow["ReviewDruggist"].ToString();

                // The medicine lines are fetched by the prescription's own ID, one query per
                // prescription row, through the BLL chosen by the same IsServer flag.
                PrescriptionMedicineBLL pmedicineBLL = new PrescriptionMedicineBLL();
                GPrescriptionMedicineBLL gpmedicineBLL=new GPrescriptionMedicineBLL();
                DataTable dtMedicine = new DataTable();
                if (UserLogin.CurrentPatient.IsServer)
                {
                    dtMedicine = gpmedicineBLL.GetPrescriptionMedicineByID(item.PrescriptionID);
                }
                else
                {
                    dtMedicine = pmedicineBLL.GetPrescriptionMedicineByID(item.PrescriptionID);
                }
                // The UseWay column goes into Usage unchanged. The Chinese loader below wraps it
                // in parentheses instead.
                foreach (DataRow curMedicineRow in dtMedicine.Rows)
                {
                    Medicine medicine = new Medicine();
                    medicine.ID = curMedicineRow["ID"].ToString();
                    medicine.Count = curMedicineRow["Count"].ToString();
                    medicine.Usage = curMedicineRow["UseWay"].ToString();
                    medicine.DrugName = curMedicineRow["Name"].ToString();
                    medicine.Standards = curMedicineRow["Standards"].ToString();
                    medicine.Unit = curMedicineRow["Unit"].ToString();
                    item.MedicineDetail.Add(medicine);
                }
                lstClinicPrescription.Add(item);
            }
            return lstClinicPrescription;
        }
        /// <summary>
        /// 获取诊疗中药处方
        /// </summary>
        /// <param name="pid">病人ID</param>
        /// <param name="mid">病历ID</param>
        /// <param name="type">病历类型</param>
        private static List<ClinicChinesePrescription> GetClinicChinesePrescription(string pid, string mid, string type)
        {
            // Same flow as GetClinicPrescription, but with the "Z" type filter, the Chinese
            // medicine BLL classes and the extra Recipes field. The Standards column is not read.
            List<ClinicChinesePrescription> lstClinicChinesePrescription = new List<ClinicChinesePrescription>();
            PrescriptionInfoBLL prescriptionInfoBLL = new PrescriptionInfoBLL();
            GPrescriptionInfoBLL gprescriptionInfoBLL=new GPrescriptionInfoBLL();
            DataTable dtMR = new DataTable();
            if (UserLogin.CurrentPatient.IsServer)
            {
                dtMR = gprescriptionInfoBLL.GetPrescriptionInfo(pid, mid, int.Parse(type), "Z");
            }
            else
            {
                dtMR = prescriptionInfoBLL.GetPrescriptionInfo(pid, mid, int.Parse(type), "Z");
            }
            foreach (DataRow curRow in dtMR.Rows)
            {
                ClinicChinesePrescription item = new ClinicChinesePrescription();
                item.AllocateDruggist = curRow["AllocateDruggist"].ToString();
                item.DruggistSender = curRow["DruggistSender"].ToString();
                item.Formal = curRow["Formal"].ToString();
                item.PrescriptionID = curRow["ID"].ToString();
                item.PrescribingDoctor = curRow["PrescribingDoctor"].ToString();
                item.PrescriptionDate = Convert.ToDateTime(curRow["PrescriptionDate"]);

                item.Remarks = curRow["Remark"].ToString();
                item.ReviewDoctor = curRow["ReviewDoctor"].ToString();
                item.ReviewDruggist = curRow["ReviewDruggist"].ToString();
                // Recipes is only set on Chinese prescriptions.
                item.Recipes = curRow["Recipes"].ToString();

                PrescriptionChineseMedicineBLL pmedicineBLL = new PrescriptionChineseMedicineBLL();
                GPrescriptionChineseMedicineBLL gpmedicineBLL=new GPrescriptionChineseMedicineBLL();
                DataTable dtMedicine = new DataTable();
                if (UserLogin.CurrentPatient.IsServer)
                {
                    dtMedicine = gpmedicineBLL.GetPrescriptionMedicineByID(item.PrescriptionID);
                }
                else
                {
                    dtMedicine = pmedicineBLL.GetPrescriptionMedicineByID(item.PrescriptionID);
                }
                foreach (DataRow curMedicineRow in dtMedicine.Rows)
                {
                    ChineseMedicine medicine = new ChineseMedicine();
                    medicine.ID = curMedicineRow["ID"].ToString();
                    medicine.Count = curMedicineRow["Count"].ToString();
                    // A non-empty usage is wrapped in parentheses, so "boil first" becomes "(boil
                    // first)". An empty or DBNull value leaves Usage unset rather than producing
                    // "()".
                    if (!string.IsNullOrEmpty(curMedicineRow["UseWay"].ToString()))
                    {
                        medicine.Usage = string.Format("({0})", curMedicineRow["UseWay"].ToString());
                    }
                    medicine.DrugName = curMedicineRow["Name"].ToString();
                    medicine.Unit = curMedicineRow["Unit"].ToString();
                    item.ChineseMedicineDetail.Add(medicine);
                }
                // Each prescription is added only after all of its medicine lines are attached, in
                // the order the rows were returned.
                lstClinicChinesePrescription.Add(item);
            }
            return lstClinicChinesePrescription;
        }
    }
}
