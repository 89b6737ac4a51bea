/*
 * Serves medical records and clinic logs from MedicalRecordsDAL. Beyond forwarding, it converts a
 * clinic-log table into ClinicLog objects, derives the next record id for a prefix, and turns a
 * lookup into an existence check. It also picks between the plain and shared record queries
 * depending on whether a doctor is given. GetNewID and IsExistMedicalRecords reuse the queries the
 * Get methods expose, so their results follow whatever rows and order the DAL returns.
 */
using System;
using System.Collections.Generic;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
namespace NormeTra.RHPS.BLL
{
    public  class MedicalRecordsBLL
    {
         MedicalRecordsDAL medicalRecordsDAL = new MedicalRecordsDAL();

         public DataTable GetMedicalRecordsByPreID(string preID)
         {
             return medicalRecordsDAL.GettMedicalRecordsByPreID(preID);

         }

         public DataTable GetClinicLog(string where)
        {
            return medicalRecordsDAL.GetClinicLog(where);
        }

         /// <summary>
         /// Builds one ClinicLog per row, in table order, reading columns by name. The table must
         /// contain every column named below, including RecordTypeName and SexName, or the indexer
         /// throws ArgumentException. An empty table gives an empty list.
         /// </summary>
         public List<ClinicLog> ToClinicLogList(DataTable tblClinicLog)
         {
             List<ClinicLog> list = new List<ClinicLog>();

             foreach (DataRow row in tblClinicLog.Rows)
             {
                 ClinicLog  model = new ClinicLog();
                 model.Address = row["Address"].ToString();
                 // Age, VisitDate and Weight are set only when the column text is non-empty.
                 // DBNull, whose ToString is empty, leaves the model's default in place, while any
                 // other text that does not parse throws FormatException.
                 if(!row["Age"].ToString().Equals(""))
                 model.Age = float.Parse(row["Age"].ToString());
                 model.AgeUnit = row["AgeUnit"].ToString();
                 model.ChiefComplaint= row["ChiefComplaint"].ToString();
                 model.ClinicalDiagnosis = row["ClinicalDiagnosis"].ToString();
                 model.Doctor = row["Doctor"].ToString();
                 model.Explain = row["Explain"].ToString();
                 model.FamillyHistory = row["FamillyHistory"].ToString();
                 model.HealthyID = row["HealthyID"].ToString();
                 model.LaboratoryFindings= row["LaboratoryFindings"].ToString();
                 // LoginDate has no empty check, so a DBNull or unparsable value throws here and
                 // stops the whole conversion.
                 model.LoginDate =DateTime.Parse( row["LoginDate"].ToString());
                 model.MenorrheaChildbearingHistory=row["MenorrheaChildbearingHistory"].ToString();
                 model.MID = row["MID"].ToString();
                 model.Name = row["Name"].ToString();
                 model.Nation = row["Nation"].ToString();
                 model.PastHistory = row["PastHistory"].ToString();
                 model.PersonalHistory = row["PersonalHistory"].ToString();
                 model.PersonID = row["PersonID"].ToString();
                 model.PhysicalExamination = row["PhysicalExamination"].ToString();
                 model.PID = row["PID"].ToString();
                 model.PresentIllnessHistory = row["PresentIllnessHistory"].ToString();
                 // RecordType and Sex are filled from the RecordTypeName and SexName columns.
                 model.RecordType = row["RecordTypeName"].ToString();
                 model.Sex =row["SexName"].ToString();
                 model.Subject = row["Subject"].ToString();
                 model.TherapeuticObservations = row["TherapeuticObservations"].ToString();
                 if(!row["VisitDate"].ToString().Equals(""))
                 model.VisitDate = DateTime.Parse(row["VisitDate"].ToString());
                 if(!row["Weight"].ToString().Equals(""))
                 model.Weight =float.Parse( row["Weight"].ToString());
                 list.Add(model);
             }

             return list;
         }




        //清空病历记录表
        public int Delete()
        {
            return medicalRecordsDAL.Delete();
        }
        public int Delete(DateTime date)
        {
            return medicalRecordsDAL.Delete(date);
        }
        public int Delete(string PID, string MID, int type)
        {
            return medicalRecordsDAL.Delete(PID, MID, type);
        }

        /// <summary>
        /// Takes the last three characters of the first row's MID and adds one, or starts at 1 when
        /// there are no rows. Example: prefix "M" with first MID "M041" gives 42 and returns
        /// "M042"; a prefix with no records returns "M001". Non-digit suffixes, or MIDs shorter
        /// than three characters, throw.
        /// </summary>
        public string GetNewID(string preID)
        {
            int num = 0;
            DataTable dt = medicalRecordsDAL.GettMedicalRecordsByPreID(preID);
            if (dt.Rows.Count > 0)
            {
                string oid = dt.Rows[0]["MID"].ToString();

                num = int.Parse(oid.Substring(oid.Length - 3, 3));
            }
            num++;
            return preID + num.ToString("000");
        }

        /// <summary>
        /// True when the query on pid, mid and rType returns at least one row.
        /// </summary>
        public bool IsExistMedicalRecords(string pid,string mid,int rType)
        {
            DataTable dt = medicalRecordsDAL.GetMedicalRecords(pid,mid,rType);
            if (dt.Rows.Count > 0) { return true; };
            return false;
        }

        public int Update(string pID,string mID,int type,string memo)
        {
            return medicalRecordsDAL.Update(pID, mID, type, memo);
        }

        public int Update(MedicalRecords prescriptionInfo)
        {
            return medicalRecordsDAL.Update(prescriptionInfo);
        }
        public int Insert(MedicalRecords prescriptionInfo)
        {
            return medicalRecordsDAL.Insert(prescriptionInfo);
        }

        public DataTable GetMedicalRecords(string pid, string mid,int rType) //取记原始录
        {
            return medicalRecordsDAL.GetMedicalRecords(pid,mid,rType);
        }

        public DataTable GetMedicalRecords(string pid, string mid,string userName) //取记原始录
        {
            return medicalRecordsDAL.GetMedicalRecords(pid,mid,userName);
        }

        public  DataTable GetMedicalRecords(string pid) //取记原始录
        {
            return medicalRecordsDAL.GetMedicalRecords(pid);
        }
        public DataTable GetMedicalRecordsMID(string pID)
        {
            return medicalRecordsDAL.GetMedicalRecordsMID(pID);
        }

        /// <summary>
        /// A null or empty doctor falls back to GetMedicalRecords(pid); otherwise pid and doctor
        /// both go to GetMedicalRecordsShared.
        /// </summary>
        public DataTable GetMedicalRecordsShared(string pid,string doctor)
        {

            if (string.IsNullOrEmpty(doctor))
            {
                return medicalRecordsDAL.GetMedicalRecords(pid);
            }
            else
            {
                return medicalRecordsDAL.GetMedicalRecordsShared(pid, doctor);
            }
        }
    }
}
