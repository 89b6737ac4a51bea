/*
 * Reads and writes rows of the SQL Server MedicalRecords table through the CP_DB helper, where one
 * record is picked out by the triple PID, MID and RecordType. Full inserts and updates take their
 * parameters from GetParamArr, which maps every column of a MedicalRecords object to a named
 * parameter. The smaller calls build their few parameters with CreateParam instead. Queries come
 * back as DataTables and writes return what CP_DB.ExecuteNonQuery reports. Two of the queries
 * limit which rows marked Shared=1 are visible, and the filter for SQL_SELECT_MID is spliced into
 * a format placeholder at call time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.DAL
{
    public class CP_MedicalRecordsDAL
    {
        /// <summary>
        /// Writes all 18 columns, including the key triple PID, MID and RecordType. Explain is
        /// bracketed in the column list.
        /// </summary>
        const string SQL_INSERT =
             "INSERT INTO MedicalRecords(VisitDate,Subject,ChiefComplaint,PresentIllnessHistory,PastHistory\r\n                                               ,PersonalHistory,FamillyHistory,MenorrheaChildbearingHistory,PhysicalExamination,LaboratoryFindings,TherapeuticObservations,ClinicalDiagnosis,Doctor ,[Explain],Shared,PID,MID,RecordType)\r\n                                                                VALUES(@VisitDate,@Subject,@ChiefComplaint,@PresentIllnessHistory,@PastHistory,@PersonalHistory,@FamillyHistory,@MenorrheaChildbearingHistory,@PhysicalExamination,@LaboratoryFindings,@TherapeuticObservations,@ClinicalDiagnosis,@Doctor ,@Explain,@Shared,@PID,@MID,@RecordType)";

        /// <summary>
        /// Rewrites every data column of the row matched by PID, MID and RecordType but never
        /// changes those three key columns, so a record cannot be moved to another key with it.
        /// </summary>
        const string SQL_EDIT =
            "UPDATE  MedicalRecords SET VisitDate=@VisitDate,Subject=@Subject,ChiefComplaint=@ChiefComplaint,PresentIllnessHistory=@PresentIllnessHistory,PastHistory=@PastHistory,PersonalHistory=@PersonalHistory,FamillyHistory=@FamillyHistory,MenorrheaChildbearingHistory=@MenorrheaChildbearingHistory,PhysicalExamination=@PhysicalExamination,LaboratoryFindings=@LaboratoryFindings,TherapeuticObservations=@TherapeuticObservations,ClinicalDiagnosis=@ClinicalDiagnosis,Doctor=@Doctor,Explain=@Explain ,Shared=@Shared WHERE (PID=@PID and MID=@MID and RecordType=@RecordType)";

        /// <summary>
        /// Touches only Explain and leaves the rest of the matched row as it is.
        /// </summary>
        const string SQL_EDIT_MEMO =
           "UPDATE  MedicalRecords SET Explain=@Explain  WHERE (PID=@PID and MID=@MID and RecordType=@RecordType)";

        /// <summary>
        /// Adds an empty MRPicturePath column to each returned row, so callers see that column even
        /// though the table does not supply it.
        /// </summary>
        const string SQL_SELECT_ID =
            "select *,'' as MRPicturePath from MedicalRecords WHERE (PID=@PID and MID=@MID and RecordType=@RecordType) order by MID,RecordType desc ";

        const string SQL_SELECT_PID =
            "select top 20  * from MedicalRecords WHERE (PID=@PID and  (Shared  is null or Shared=0 or (Shared=1 and Doctor=@Doctor )) )  order by MID desc,RecordType desc ";

        /// <summary>
        /// The {0} slot takes an extra "and (...)" condition on Shared and must be filled with
        /// string.Format before the text is run.
        /// </summary>
        const string SQL_SELECT_MID =
          "select top 20   *,'' as MRPicturePath  from MedicalRecords WHERE (PID=@PID and MID=@MID {0})  order by RecordType";

        const string SQL_SELECT_GETID =
            "select top 1 * from MedicalRecords where [MID] like @MID + '%' order by  [MID] desc";

        /// <summary>
        /// Removes the single record matched by the key triple.
        /// </summary>
        const string SQL_Delete_ID =
            "Delete from  MedicalRecords WHERE (PID=@PID and MID=@MID and RecordType=@RecordType) ";

        /// <summary>
        /// Has no WHERE clause, so running it empties the whole table.
        /// </summary>
        const string SQL_Delete =
            "Delete from  MedicalRecords  ";

        /// <summary>
        /// Lists each distinct visit number of a patient once, newest MID first.
        /// </summary>
        const string SQL_SELECT_PMID =
            "select distinct PID,MID from MedicalRecords WHERE (PID=@PID )  order by MID desc";

        /// <summary>
        /// Builds all 18 named parameters used by SQL_INSERT and SQL_EDIT. SqlClient binds them by
        /// name, so the array order does not have to follow the column order. The sizes are the
        /// lengths the parameters are declared with.
        /// </summary>
        SqlParameter[] GetParamArr(MedicalRecords prescriptionInfo)
        {
            SqlParameter preVisitDate =
                new SqlParameter("@VisitDate", SqlDbType.DateTime);
            preVisitDate.Value = prescriptionInfo.VisitDate;

            SqlParameter preSubject =
                new SqlParameter("@Subject ", SqlDbType.VarChar, 20);
            preSubject.Value = prescriptionInfo.Subject;

            SqlParameter preChiefComplaint =
                new SqlParameter("@ChiefComplaint", SqlDbType.VarChar, 190);
            preChiefComplaint.Value = prescriptionInfo.ChiefComplaint;
            SqlParameter preRetinalVessel =
                new SqlParameter("@PresentIllnessHistory", SqlDbType.VarChar, 3000);
            preRetinalVessel.Value = prescriptionInfo.PresentIllnessHistory;
            SqlParameter chine =
                new SqlParameter("@PastHistory", SqlDbType.VarChar, 3000);
            chine.Value = prescriptionInfo.PastHistory;
            SqlParameter macula =
                new SqlParameter("@PersonalHistory", SqlDbType.VarChar, 180);
            macula.Value = prescriptionInfo.PersonalHistory;
            SqlParameter other =
                new SqlParameter("@FamillyHistory", SqlDbType.VarChar, 180);
            other.Value = prescriptionInfo.FamillyHistory;
            SqlParameter lqsi =
                new SqlParameter("@MenorrheaChildbearingHistory", SqlDbType.VarChar, 180);
            lqsi.Value = prescriptionInfo.MenorrheaChildbearingHistory;
            SqlParameter lqsn =
                new SqlParameter("@PhysicalExamination", SqlDbType.VarChar, 3000);
            lqsn.Value = prescriptionInfo.PhysicalExamination;
            SqlParameter rightEyeB =
                new SqlParameter("@LaboratoryFindings", SqlDbType.VarChar, 3000);
            rightEyeB.Value = prescriptionInfo.LaboratoryFindings;
            SqlParameter leftEyeB =
                new SqlParameter("@TherapeuticObservations", SqlDbType.VarChar, 180);
            leftEyeB.Value = prescriptionInfo.TherapeuticObservations;
            SqlParameter diagnosis =
                new SqlParameter("@ClinicalDiagnosis", SqlDbType.VarChar, 180);
            diagnosis.Value = prescriptionInfo.ClinicalDiagnosis;
            SqlParameter doctor =
                new SqlParameter("@Doctor", SqlDbType.VarChar, 20);
            doctor.Value = prescriptionInfo.Doctor;
            SqlParameter eye =
                new SqlParameter("@Explain", SqlDbType.VarChar, 1000);
            eye.Value = prescriptionInfo.Explain;
            SqlParameter shared =
              new SqlParameter("@Shared", SqlDbType.Int);
            shared.Value = prescriptionInfo.Shared;

            SqlParameter pid =
             new SqlParameter("@PID", SqlDbType.VarChar, 20);
            pid.Value = prescriptionInfo.PID;

            SqlParameter mid =
             new SqlParameter("@MID", SqlDbType.VarChar, 20);
            mid.Value = prescriptionInfo.MID;

            SqlParameter recordType =
             new SqlParameter("@RecordType", SqlDbType.Int);
            recordType.Value = prescriptionInfo.RecordType;

            SqlParameter[] spArr = {preVisitDate ,preSubject,
                preChiefComplaint,preRetinalVessel,chine,
                macula,other,lqsi,lqsn,rightEyeB,
                leftEyeB,diagnosis,doctor,eye,shared,pid,mid ,recordType};
            // A parameter whose Value is null counts as not supplied, so nulls are swapped for
            // DBNull.Value to store SQL NULL instead.
            foreach (SqlParameter p in spArr)
                if (p.Value == null) p.Value = DBNull.Value;
            return spArr;
        }

        /// <summary>
        /// A null value becomes an empty string, so a null key searches for '' rather than NULL.
        /// The SQL type is inferred from the runtime type of the value, so an int becomes an int
        /// parameter.
        /// </summary>
        static SqlParameter CreateParam(string name, object value)
        {
            return new SqlParameter(name, value ?? string.Empty);
        }


        /// <summary>
        /// Returns the distinct PID, MID pairs of one patient, newest MID first.
        /// </summary>
        public DataTable GetMedicalRecordsMID(string pID)
        {
            return CP_DB.ExecuteDataTable(
                SQL_SELECT_PMID, new SqlParameter[] { CreateParam("@PID", pID) });
        }


        /// <summary>
        /// Deletes every record in the table and returns the count reported by CP_DB.
        /// </summary>
        public int Delete()
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_Delete, null);
        }
        /// <summary>
        /// Deletes one record by its key triple. The result is 0 when no row matches.
        /// </summary>
        public int Delete(string PID, string MID, int type)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_Delete_ID,
                new SqlParameter[] { CreateParam("@PID", PID), CreateParam("@MID", MID), CreateParam("@RecordType", type) });
        }

        /// <summary>
        /// Returns the record with the highest MID that starts with preID, or an empty table when
        /// none does.
        /// </summary>
        public DataTable GettMedicalRecordsByPreID(string preID)
        {
            return CP_DB.ExecuteDataTable(
                SQL_SELECT_GETID, new SqlParameter[] { CreateParam("@MID", preID) });
        }

        /// <summary>
        /// Finds the row by the object's PID, MID and RecordType. The return value is 0 if no row
        /// has that key.
        /// </summary>
        public int Update(MedicalRecords prescriptionInfo)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(prescriptionInfo));
        }
        /// <summary>
        /// Changes only the Explain text of one record. A null memo is stored as an empty string
        /// through CreateParam.
        /// </summary>
        public int Update(string pID, string mID, int type, string memo)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text,
                SQL_EDIT_MEMO,
                new SqlParameter[] { CreateParam("@Explain", memo), CreateParam("@PID", pID), CreateParam("@MID", mID), CreateParam("@RecordType", type) });
        }
        /// <summary>
        /// Inserts a new row from every field of the object. Null fields are stored as NULL.
        /// </summary>
        public int Insert(MedicalRecords prescriptionInfo)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(prescriptionInfo));
        }

        /// <summary>
        /// Fetches one record by its full key, with the extra empty MRPicturePath column.
        /// </summary>
        public DataTable GetMedicalRecords(string pid, string mid, int rType)
        {
            return CP_DB.ExecuteDataTable(
                SQL_SELECT_ID,
                new SqlParameter[] { CreateParam("@PID", pid), CreateParam("@MID", mid), CreateParam("@RecordType", rType) });
        }

        /// <summary>
        ///  查询病例（医生 =  备注共享的 没有设置共享的 非共享病历）查询 表
        /// </summary>
        public DataTable GetMedicalRecords(string pid, string mid, string userName)
        {
            // The default filter drops every Shared=1 row and keeps null, 0 and any other value.
            string sn = string.Format(SQL_SELECT_MID, " and (Shared is null or Shared<>1)");
            List<SqlParameter> paramList = new List<SqlParameter>();
            paramList.Add(CreateParam("@PID", pid));
            paramList.Add(CreateParam("@MID", mid));
            // Given a user, Shared=1 rows written by that doctor are let back in, while values
            // other than null, 0 and 1 are now left out. For example, rows shared by "a" and by
            // "b" give only the "a" row for userName "a", and neither row when userName is empty.
            if (!string.IsNullOrEmpty(userName))
            {
                sn = string.Format(SQL_SELECT_MID, "  and (Shared  is null or Shared=0 or (Shared=1 and Doctor=@Doctor ))");
                paramList.Add(CreateParam("@Doctor", userName));
            }
            return CP_DB.ExecuteDataTable(sn, paramList.ToArray());
        }

        /// <summary>
        /// Applies the SQL_SELECT_PID visibility rule, with loginName as the doctor who may still
        /// see their own shared records.
        /// </summary>
        public DataTable GetMedicalRecordsShared(string pid, string loginName)
        {
            return CP_DB.ExecuteDataTable(
                SQL_SELECT_PID, new SqlParameter[] { CreateParam("@PID", pid), CreateParam("@Doctor", loginName) });
        }
    }
}
